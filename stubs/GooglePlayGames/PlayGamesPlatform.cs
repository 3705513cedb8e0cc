// Stands in for Google Play Games: the platform that Activate makes Social's, with no service behind it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		internal static PlayGamesPlatform instance;

		public static PlayGamesPlatform Instance => instance ?? (instance = new PlayGamesPlatform ());

		public static void Activate () => Social.Active = Instance;

		public void IncrementAchievement (string id, int steps, Action<bool> callback) => Report (id, steps, true, callback);

		public void ReportProgress (string id, double progress, Action<bool> callback) => Report (id, progress, false, callback);
	}
}
