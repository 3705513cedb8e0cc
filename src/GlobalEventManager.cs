/*
 * The app-wide event channel, plus the event types sent on it: empty signals for the end of the
 * intro, a level load and the end of a fade-in, and a location-change event that carries a
 * LocalizationManager.Location.
 */
using System;
using UnityEngine;
using Ingame;

namespace Forestry
{
	public class GlobalEventManager : MobileEventManager<GlobalEventManager>
	{
		// App-wide listeners, such as GameManager's OnAuthenticated, outlive a scene load.
		void Awake ()
		{
			DontDestroyOnLoad (gameObject);
		}
	}

	public class IntroEnd : EventArgs
	{
	}

	public class OnLevelLoaded : EventArgs
	{
	}

	public class OnLocationEdit : EventArgs
	{
		public LocalizationManager.Location location;
		public OnLocationEdit(LocalizationManager.Location location)
		{
			this.location = location;
		}
	}

	public class OnFadeInComplete : EventArgs
	{
	}
}
