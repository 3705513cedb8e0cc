using UnityEngine;

namespace Ingame
{
	/// <summary>
	/// Gives the live object of type T in the scene, or else one made on a new GameObject named
	/// after T.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = FindObjectOfType<T> ();
					if (instance == null) {
						instance = new GameObject (typeof (T).Name).AddComponent<T> ();
					}
				}
				return instance;
			}
		}
	}
}
