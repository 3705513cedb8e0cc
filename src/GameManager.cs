/*
 * A game-flow singleton that persists across scene loads. After a delayed task it initializes the
 * Soomla store, builds the level-up world from four animals, each with a list of level scene
 * names, and then loads the main menu. The menu loads either after social authentication or at
 * once, with progress reported when authentication arrives later. Its public methods start,
 * restart, end and advance Soomla levels by scene name and load scenes through Loader;
 * GlobalSettings.autoplay decides whether progression runs straight through the animals or goes
 * back to the map. It also counts spider missions and picks iOS or Google Play achievement IDs.
 */
using System.Linq;
using Forestry.SocialService;
using Forestry.Soomla;
using UnityEngine;
using Ingame;
using System;
using System.Collections.Generic;
using Soomla;
using Soomla.Profile;
using Soomla.Store;
using Soomla.Levelup;

namespace Forestry
{
	public class GameManager : Singleton<GameManager>{
		void Awake()
		{
			// The object must survive scene loads, since it drives them and holds the listeners.
			DontDestroyOnLoad (this.gameObject);
		}
			
		public const string CROW_NAME = "Crow";
		public const string FROG_NAME = "Frog";
		public const string NIGHTINGALE_NAME = "Nightingale";
		public const string RACCOON_NAME = "Raccoon";

		void Start()
		{
			// Initialization runs through TaskManager two seconds after Start, not straight away.
			Singleton<TaskManager>.Instance.AddTask (2.0f, Initialization, false);
			GlobalSettings.playStartNarratorOnMap = true;
		}

		void Initialization(Task task)
		{
			SoomlaStore.Initialize (new Forestry.Soomla.StoreAssets ());

			// Each level string is also a scene name: StartLevel and PlayAnimals pass these names
			// to Loader.
			var raccoon = new Soomla.Animals(){
				animalName = RACCOON_NAME,
				levels = new List<string>{ "RaccoonFeeding", "RiverCrossing", "Hygiene" },
			};

			var crow = new Soomla.Animals(){
				animalName = CROW_NAME,
				levels = new List<string>{"NestRaven", "NestlingsFeeding"},
			};

			var nightingale = new Soomla.Animals(){
				animalName = NIGHTINGALE_NAME,
				levels = new List<string>{"Notes", "NestNightingale"},
			};

			var frog = new Soomla.Animals(){
				animalName = FROG_NAME,
				levels = new List<string>{"WaterLilies", "Kindergarten"},
			};

			List<Soomla.Animals> animals = new List<Soomla.Animals> () { raccoon, crow, nightingale, frog };
			SoomlaLevelUp.Initialize (LevelUpAssets.InicialWorld (animals));

			var eventHandler = new Forestry.Soomla.LevelUpEventHandler ();

			SoomlaProfile.Initialize();

			// With social sign-in, the menu waits for OnAuthenticated. Without it, the menu loads
			// at once and achievements are reported whenever authentication happens later.
			if (Forestry.SocialService.SocialServiceController.SocialServiseEnter) {
				Singleton<GlobalEventManager>.Instance.AddListener<SocialServiceController.OnAuthenticated> ((SocialServiceController.OnAuthenticated e) => {
					// The listener removes itself, so its body runs only for the first
					// OnAuthenticated.
					Singleton<GlobalEventManager>.Instance.RemoveListener<SocialServiceController.OnAuthenticated> (gameObject);
					Singleton<Loader>.Instance.LoadLevelAsync(GlobalSettings.main_menu_level_name, true);
				}, gameObject);

				SocialServiceController.EnterToGameSocialService ();
			} else {
				Ingame.Console.Log ("Enter to Social Service has not been executed");

				Singleton<GlobalEventManager>.Instance.AddListener<SocialServiceController.OnAuthenticated> ((SocialServiceController.OnAuthenticated e) => {
					Singleton<GlobalEventManager>.Instance.RemoveListener<SocialServiceController.OnAuthenticated> (gameObject);
					ReportSocialServiseProgress();
				}, gameObject);
				Singleton<Loader>.Instance.LoadLevelAsync (GlobalSettings.main_menu_level_name, true);
			}
		}

		public void PlayAutoplay()
		{
			GlobalSettings.autoplay = true;
			// Takes the first level of the first animal world. StartLevel with false loads the
			// scene without starting the Soomla level.
			var startLevel = SoomlaLevelUp.InitialWorld.GetInnerWorldAt(0).GetInnerWorldAt(0) as Level;
			StartLevel(startLevel.Name, false);
		}

		public void StartLevel (string levelName, bool startLevel)
		{
			// When startLevel is false, only the scene loads and the Soomla level state is left
			// alone. A completed level is restarted rather than started.
			if (startLevel) {
				var level = SoomlaLevelUp.GetLevel (LevelUpAssets.GetLevelId (levelName));
				if (level.State == Level.LevelState.Completed) {
					level.Restart (true);
				} else {				
					level.Start ();					
				}
			}

			// A listener is added on every call, and its handler does nothing.
			Singleton<GlobalEventManager>.Instance.AddListener<OnLevelLoaded> (OnLevelLoadedHandler, gameObject);
			Singleton<Loader>.Instance.LoadLevelAsync (levelName, true);
		}


		void OnLevelLoadedHandler (OnLevelLoaded e)
		{				
		}

		public bool GameIsComplete()
		{
			// Once the "Complete" flag is saved, this returns false. True is therefore returned
			// only on the call that first finds the completed count equal to the level count, for
			// example 9 of 9.
			if (PlayerPrefs.GetInt ("Complete") == 1) {
				Ingame.Console.Log ("Game Save as isComplete");
				return false;
			}

			Ingame.Console.Log ("Level count - {0}. Complete level count - {1}",
			SoomlaLevelUp.GetLevelCount (), SoomlaLevelUp.GetCompletedLevelCount ());
			bool isComplete = SoomlaLevelUp.GetLevelCount() == SoomlaLevelUp.GetCompletedLevelCount ();
			if (isComplete) {
				PlayerPrefs.SetInt ("Complete", 1);
				PlayerPrefs.Save ();
			}
			return isComplete;
		}


		public void ResolveLevel(string levelName)
		{
			var level = SoomlaLevelUp.GetLevel(LevelUpAssets.GetLevelId(levelName));
			// Ends the level with success, so it counts as completed.
			level.End (true);
		}

		public void PauseLevel(string levelName)
		{
			Debug.Log (levelName);
			var level = SoomlaLevelUp.GetLevel(LevelUpAssets.GetLevelId(levelName));
			// Only levels not yet completed are ended, and each passes its own completion check as
			// the success flag.
			if (level.State != Level.LevelState.Completed) {
				level.End (level.IsCompleted ());
			}
		}

		public void PlayAnimals(string animalsName)
		{
			// An animal's first inner world is its first level, and that level is started in
			// Soomla.
			var animals = SoomlaLevelUp.GetWorld(LevelUpAssets.GetWorldId(animalsName));
			var level = animals.GetInnerWorldAt (0);
			StartLevel (level.Name, true);
		}

		public void LoadNextLevel()
		{
			// The loaded scene name is used as the level name, which ties scenes to levels.
			string curLevelId = SoomlaLevelUp.GetLevel(LevelUpAssets.GetLevelId(UnityEngine.Application.loadedLevelName)).ID; 
			Level curLevel = SoomlaLevelUp.GetLevel(curLevelId);
			World curWorld = curLevel.ParentWorld;
			// The level's index within its animal decides what comes next. With three levels,
			// indices 0 and 1 advance inside the animal and index 2 moves on.
			int curIndex= curWorld.InnerWorldsList.ToList().IndexOf(curLevel);
			if (curIndex >= curWorld.InnerWorldsList.Count() - 1)
            {
				int curWorldIndex = SoomlaLevelUp.InitialWorld.InnerWorldsList.ToList().IndexOf(curWorld);

				// Only in autoplay does the last level lead to the next animal; otherwise the map
				// scene loads.
				if (GlobalSettings.autoplay) {
					var nextWorld = SoomlaLevelUp.InitialWorld.GetInnerWorldAt(curWorldIndex + 1);
					// A null next world sends autoplay back to the main menu.
					if (nextWorld == null) {
						Singleton<Loader>.Instance.LoadLevelAsync (GlobalSettings.main_menu_level_name, true);
					} else {
						Ingame.Console.Log ("Load next Animals {0}", nextWorld.Name);


						var animalLevel = nextWorld.GetInnerWorldAt (0).Name;
						StartLevel (animalLevel, false);
					}
				} else {
					Singleton<Loader>.Instance.LoadLevelAsync (GlobalSettings.map_level_name, true);
				}
            }else{

               string nextLvlName = curWorld.GetInnerWorldAt(curIndex + 1).Name;
				Ingame.Console.Log ("Load Next Level {0}", nextLvlName);
				// Outside autoplay the next level is also started in Soomla; in autoplay it is
				// only loaded.
				StartLevel (nextLvlName, !GlobalSettings.autoplay);
        }
    }

		private bool CheckAnimalsIsComplete(string animalsName)
		{
			var world = SoomlaLevelUp.GetWorld (LevelUpAssets.GetWorldId(animalsName));
			return world.IsCompleted ();
		}

		private void ReportSocialServiseProgress()
		{
			// Each completed animal gets its achievement reported at full progress.
			if (CheckAnimalsIsComplete(CROW_NAME))
			{
				ResolveAnimalsSocialServiceAchiev (CROW_NAME);
			}

			if (CheckAnimalsIsComplete(FROG_NAME))
			{
				ResolveAnimalsSocialServiceAchiev (FROG_NAME);
			}

			if (CheckAnimalsIsComplete(NIGHTINGALE_NAME))
			{
				ResolveAnimalsSocialServiceAchiev (NIGHTINGALE_NAME);
			}

			if (CheckAnimalsIsComplete(RACCOON_NAME))
			{
				ResolveAnimalsSocialServiceAchiev (RACCOON_NAME);
			}
		}

		public bool GetSpiderLevelUpMissionComplete(string levelName)
		{
			var level = SoomlaLevelUp.GetLevel(LevelUpAssets.GetLevelId(levelName));
			// Looks up the level's mission named "Spider mission".
			var mission = level.Missions.Find (x => x.Name == "Spider mission");
			bool complete = mission.IsCompleted ();
			Ingame.Console.Log ("Spider mission on Level {0} is {1}", levelName, complete ? "Complete" : "no Complete");
			return complete;
		}

		public void CompleteSpiderLevelUpMission(string levelName)
		{
			var level = SoomlaLevelUp.GetLevel(LevelUpAssets.GetLevelId(levelName));
			// The score key is "Spider score id" followed by the level ID, and each call adds one
			// to its temporary score.
			var score = level.Scores ["Spider score id" + level.ID];
			score.Inc (1);
			Ingame.Console.Log ("Level {0} spider Score is {1}", levelName, score.GetTempScore ());
		}

		public int GetSpiderLevelUpMissionCompleteCount()
		{
			int complete = 0;
			// Counts the completed entries in LevelUpAssets.spiderMissions.
			LevelUpAssets.spiderMissions.ForEach (x => {
				if( x.IsCompleted())
					complete ++;
			});

			return complete;
		}

		public void SpiderSocialServiceMissionIncrementing()
		{
			SocialServiceController.IncrementingAchivment (GetSpiderAchiveID ());
		}

		private string GetSpiderAchiveID()
		{
			return IsIOS () ? IOSSocialService.SPIDER_ACHIEV_ID : GooglePlaySocialService.SPIDER_ACHIEV_ID;
		}

		public void ResolveAnimalsSocialServiceAchiev(string animalsName)
		{
			var achID = GetAnimalsResolveSocialServiseAchievementID (animalsName);
			// A progress of 100 reports the achievement as fully done.
			SocialServiceController.AchievementReportProgress (achID, 100.0f);
		}

		private string GetAnimalsResolveSocialServiseAchievementID(string animalsName)
		{
			switch (animalsName) {
			case GameManager.CROW_NAME:
				return IsIOS () ? IOSSocialService.CROW_RESOLVE_ACHIEV_ID : GooglePlaySocialService.CROW_RESOLVE_ACHIEV_ID;
			case GameManager.FROG_NAME:
				return IsIOS () ? IOSSocialService.FROG_RESOLVE_ACHIEV_ID : GooglePlaySocialService.FROG_RESOLVE_ACHIEV_ID;
			case GameManager.NIGHTINGALE_NAME:
				return IsIOS () ? IOSSocialService.NIGHTINGALE_RESOLVE_ACHIEV_ID : GooglePlaySocialService.NIGHTINGALE_RESOLVE_ACHIEV_ID;
			case GameManager.RACCOON_NAME:
				return IsIOS () ? IOSSocialService.RACCOON_RESOLVE_ACHIEV_ID : GooglePlaySocialService.RACCOON_RESOLVE_ACHIEV_ID;
			}
			// Any name other than the four animal constants gets an empty ID.
			return string.Empty;
		}

		public void ScreenshotSocialServiceAchiev()
		{
			SocialServiceController.AchievementReportProgress (GetScreenshotSocialServiceAcieventID (), 100.0f);
		}

		private string GetScreenshotSocialServiceAcieventID()
		{
			return IsIOS () ? IOSSocialService.SCREENSHOT_ACHIVE_ID : GooglePlaySocialService.SCREENSHOT_ACHIVE_ID;
		}

		/// <summary>
		/// The achievement IDs are those of the service in use, chosen as SocialServiceController
		/// chooses it.
		/// </summary>
		private bool IsIOS()
		{
			// Every platform other than iPhone, the editor included, gets the Google Play IDs.
			return Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}
}
