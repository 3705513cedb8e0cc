using UnityEngine;
using Ingame;

namespace Forestry
{
	/// <summary>
	/// A scene's progress: the scene is resolved once it has counted needComplete completions.
	/// </summary>
	public class LevelController : MonoBehaviour
	{
		public int _complete;
		public bool levelComplete;
		public int needComplete = 1;

		void Start ()
		{
			// The end of the scene's intro begins the game.
			Singleton<GlobalEventManager>.Instance.AddListener<IntroEnd> ((IntroEnd e) => {
				Singleton<GameEventManager>.Instance.QueueEvent (new OnGameBegine ());
			}, gameObject);
		}

		public void IncrimentComplete ()
		{
			_complete++;
			if (_complete == needComplete) {
				levelComplete = true;
				Singleton<GameEventManager>.Instance.QueueEvent (new OnResolveLevel ());
				// Autoplay saves no progress.
				if (!GlobalSettings.autoplay) {
					Singleton<GameManager>.Instance.ResolveLevel (Application.loadedLevelName);
				}
			}
		}
	}
}
