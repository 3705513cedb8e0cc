using System.Collections;
using UnityEngine;
using Forestry;

namespace Ingame
{
	/// <summary>
	/// Loads scenes and tells GlobalEventManager when they show; it lives on across scene loads.
	/// </summary>
	public class Loader : Singleton<Loader>
	{
		void Awake ()
		{
			DontDestroyOnLoad (gameObject);
		}

		public void LoadLevelAsync (string levelName, bool fade)
		{
			StartCoroutine (Load (levelName, fade));
		}

		IEnumerator Load (string levelName, bool fade)
		{
			yield return Application.LoadLevelAsync (levelName);
			Singleton<GlobalEventManager>.Instance.QueueEvent (new OnLevelLoaded ());
			if (fade) {
				Singleton<GlobalEventManager>.Instance.QueueEvent (new OnFadeInComplete ());
			}
		}
	}
}
