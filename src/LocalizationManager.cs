using UnityEngine;

namespace Forestry
{
	public class LocalizationManager : MonoBehaviour
	{
		/// <summary>
		/// The game's languages.
		/// </summary>
		public enum Location
		{
			English, Russian
		}
	}
}
