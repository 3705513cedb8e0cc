using System.Linq;
using Forestry;
using Forestry.SocialService;
using Forestry.Soomla;
using GooglePlayGames;
using Ingame;
using Soomla.Levelup;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class LevelProgressTests
{
	static Level Level (string name) => SoomlaLevelUp.GetLevel (LevelUpAssets.GetLevelId (name));

	static string Loaded (System.Action load)
	{
		load ();
		Engine.Run (0.1f);
		return Application.loadedLevelName;
	}

	// The start with a saved sign-in, which the user gives.
	static GameManager StartSignedIn ()
	{
		Game.Reset ();
		SocialServiceController.SocialServiseEnter = true;
		Local.userSignsIn = true;
		return Game.Start ();
	}

	[Fact]
	public void TheStartBuildsTheAnimalsLevelsAndLoadsTheMainMenu ()
	{
		Game.Reset ();
		Game.Start ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (new [] { "Raccoon", "Crow", "Nightingale", "Frog" }, SoomlaLevelUp.InitialWorld.InnerWorldsList.Select (w => w.Name));
		Assert.Equal (9, SoomlaLevelUp.GetLevelCount ());
		Assert.Equal ("NestRaven", SoomlaLevelUp.GetWorld (LevelUpAssets.GetWorldId ("Crow")).GetInnerWorldAt (0).Name);
		Assert.True (Soomla.Store.SoomlaStore.Assets is StoreAssets && Soomla.Profile.SoomlaProfile.Initialized);

		StartSignedIn ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (SocialServiceController.GetAuthenticated ());
	}

	[Fact]
	public void PlayAnimalsStartsTheFirstLevelAndLoadsItsScene ()
	{
		Game.Reset ();
		var game = Game.Start ();
		Assert.Equal ("NestRaven", Loaded (() => game.PlayAnimals ("Crow")));
		Assert.Equal (Soomla.Levelup.Level.LevelState.Running, Level ("NestRaven").State);
		game.ResolveLevel ("NestRaven");
		game.PlayAnimals ("Crow");
		Assert.Equal (Soomla.Levelup.Level.LevelState.Running, Level ("NestRaven").State);
		Assert.True (Level ("NestRaven").IsCompleted ());
	}

	[Fact]
	public void PausingEndsARunningLevelAndKeepsACompletedOne ()
	{
		Game.Reset ();
		var game = Game.Start ();
		game.StartLevel ("Notes", true);
		game.PauseLevel ("Notes");
		Assert.Equal (Soomla.Levelup.Level.LevelState.Ended, Level ("Notes").State);
		Assert.False (Level ("Notes").IsCompleted ());
		game.StartLevel ("Notes", true);
		game.ResolveLevel ("Notes");
		game.PauseLevel ("Notes");
		Assert.Equal (Soomla.Levelup.Level.LevelState.Completed, Level ("Notes").State);
		Assert.Equal (1, PlayerPrefs.GetInt ("soomla.level.completed." + Level ("Notes").ID));
	}

	[Fact]
	public void LoadNextLevelFollowsTheAnimalsLevelsThenTheMapOrInAutoplayTheNextAnimal ()
	{
		Game.Reset ();
		var game = Game.Start ();
		Loaded (() => game.StartLevel ("RaccoonFeeding", true));
		Assert.Equal ("RiverCrossing", Loaded (game.LoadNextLevel));
		Assert.Equal (Soomla.Levelup.Level.LevelState.Running, Level ("RiverCrossing").State);
		Loaded (() => game.StartLevel ("Hygiene", true));
		Assert.Equal ("Map", Loaded (game.LoadNextLevel));
		GlobalSettings.autoplay = true;
		Loaded (() => game.StartLevel ("Hygiene", false));
		Assert.Equal ("NestRaven", Loaded (game.LoadNextLevel));
		Assert.Equal ("NestlingsFeeding", Loaded (game.LoadNextLevel));
		Assert.Equal (Soomla.Levelup.Level.LevelState.Idle, Level ("NestlingsFeeding").State);
		Loaded (() => game.StartLevel ("Kindergarten", false));
		Assert.Equal ("MainMenu", Loaded (game.LoadNextLevel));
	}

	[Fact]
	public void AutoplayLoadsTheFirstSceneWithoutProgressAndShowsTheMapMenu ()
	{
		Game.Reset ();
		var game = Game.Start ();
		Assert.Equal ("RaccoonFeeding", Loaded (game.PlayAutoplay));
		Assert.Equal (Soomla.Levelup.Level.LevelState.Idle, Level ("RaccoonFeeding").State);
		Game.Gui ().GetMenu ();
		Assert.NotNull (GameObject.Find ("mapGuiPrefab"));
	}

	[Fact]
	public void TheGameIsCompleteOnceWhenAllLevelsAre ()
	{
		Game.Reset ();
		var game = Game.Start ();
		var levels = SoomlaLevelUp.InitialWorld.InnerWorldsList.SelectMany (w => w.InnerWorldsList).ToList ();
		foreach (var level in levels.Skip (1)) {
			game.ResolveLevel (level.Name);
		}
		Assert.False (game.GameIsComplete ());
		game.ResolveLevel (levels [0].Name);
		Assert.True (game.GameIsComplete ());
		Assert.False (game.GameIsComplete ());
	}

	[Fact]
	public void ASpiderFoundCompletesTheLevelsMissionStepsTheAchievementAndShowsTheBar ()
	{
		var game = StartSignedIn ();
		Assert.False (game.GetSpiderLevelUpMissionComplete ("Notes"));
		game.CompleteSpiderLevelUpMission ("Notes");
		Assert.True (game.GetSpiderLevelUpMissionComplete ("Notes"));
		Assert.False (game.GetSpiderLevelUpMissionComplete ("Hygiene"));
		Assert.Equal (1, game.GetSpiderLevelUpMissionCompleteCount ());
		Assert.Equal (1, PlayGamesPlatform.Instance.achievements [GooglePlaySocialService.SPIDER_ACHIEV_ID]);
		Engine.Run (2.1f);
		var bar = Singleton<GuiManager>.Instance.gameObject.GetComponentInChildren<SocialSpiderBarGUIController> ();
		Assert.Equal (1, bar.transform.Cast<Transform> ().Count (t => t.gameObject.activeSelf));
	}

	[Fact]
	public void ResolvingAnAnimalsLastLevelReportsItsAchievement ()
	{
		var game = StartSignedIn ();
		game.ResolveLevel ("NestRaven");
		Assert.Empty (PlayGamesPlatform.Instance.achievements);
		game.ResolveLevel ("NestlingsFeeding");
		Assert.Equal (100, PlayGamesPlatform.Instance.achievements [GooglePlaySocialService.CROW_RESOLVE_ACHIEV_ID]);
		Assert.Single (PlayGamesPlatform.Instance.achievements);
	}
}
