// Stands in for Unity's engine: Social and its platforms, with no sign-in service behind them.
// The user signs in only when the host or a test sets Local.userSignsIn; reports succeed only for a
// signed-in user, are kept per achievement in achievements, and each is logged.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace UnityEngine
{
	public static class Social
	{
		static Local active;

		// The device's own platform (Game Center on iOS) until another is activated.
		public static Local Active {
			get => active ?? (active = Application.platform == RuntimePlatform.IPhonePlayer ? new GameCenterPlatform () : new Local ());
			set => active = value;
		}

		public static Local localUser => Active;

		public static void LoadAchievementDescriptions (Action<IAchievementDescription[]> callback) => callback (new IAchievementDescription[0]);

		public static void ShowAchievementsUI () => Active.ShowAchievementsUI ();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievementDescription
	{
		string id { get; }
	}

	public class Local
	{
		public static bool userSignsIn;
		public bool authenticated { get; private set; }
		public bool achievementsShown { get; private set; }
		public Dictionary<string, double> achievements = new Dictionary<string, double> ();

		public void Authenticate (Action<bool> callback) => callback (authenticated = userSignsIn);

		public void ShowAchievementsUI () => achievementsShown = true;

		// Sets the achievement's value, or adds to it for steps.
		internal void Report (string id, double value, bool steps, Action<bool> callback)
		{
			if (authenticated) {
				achievements.TryGetValue (id, out var old);
				achievements [id] = steps ? old + value : value;
			}
			Debug.Log ("Achievement " + id + (steps ? " stepped by " : " reported at ") + value + (authenticated ? "" : ": nobody signed in"));
			callback?.Invoke (authenticated);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
		public static void ResetAllAchievements (Action<bool> callback)
		{
			var gameCenter = Social.Active as GameCenterPlatform;
			gameCenter?.achievements.Clear ();
			callback (gameCenter != null);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics { }
}
