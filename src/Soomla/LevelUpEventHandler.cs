using Ingame;
using Soomla.Levelup;

namespace Forestry.Soomla
{
	/// <summary>
	/// Turns level-up completions into achievements and the spider bar.
	/// </summary>
	public class LevelUpEventHandler
	{
		public LevelUpEventHandler ()
		{
			LevelUpEvents.OnMissionCompleted += OnMissionCompleted;
			LevelUpEvents.OnWorldCompleted += OnWorldCompleted;
		}

		void OnMissionCompleted (Mission mission)
		{
			if (LevelUpAssets.spiderMissions.Contains (mission)) {
				var gameManager = Singleton<GameManager>.Instance;
				gameManager.SpiderSocialServiceMissionIncrementing ();
				Singleton<GuiManager>.Instance.GetSocialSpiderBar (gameManager.GetSpiderLevelUpMissionCompleteCount ());
			}
		}

		/// <summary>
		/// Only an animal's world, one below the initial world, has an achievement.
		/// </summary>
		void OnWorldCompleted (World world)
		{
			if (world.ParentWorld == SoomlaLevelUp.InitialWorld) {
				Singleton<GameManager>.Instance.ResolveAnimalsSocialServiceAchiev (world.Name);
			}
		}
	}
}
