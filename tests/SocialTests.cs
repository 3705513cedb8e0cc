/*
 * Tests social sign-in and achievement reporting against a test engine. Each test resets the game,
 * sets platform and sign-in flags, then drives the controller or game manager. Each test then
 * checks what the active platform recorded.
 */
using System.Collections.Generic;
using Forestry;
using Forestry.SocialService;
using GooglePlayGames;
using Ingame;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Collects the success flag of every authentication event raised during one 1/30 s step. An
	/// empty list means no answer arrived in that frame.
	/// </summary>
	static List<bool> EnterToGameSocialService ()
	{
		var answers = new List<bool> ();
		Singleton<GlobalEventManager>.Instance.AddListener<SocialServiceController.OnAuthenticated> (e => answers.Add (e.success), new GameObject ("Listener"));
		SocialServiceController.EnterToGameSocialService ();
		// The answer only arrives after a frame step, so the list is read after it.
		Engine.Step (1 / 30f);
		return answers;
	}

	[Fact]
	public void SignInIsSavedAndAnsweredOnlyOnSuccess ()
	{
		Game.Reset ();
		// With default flags, sign-in answers false once and leaves nothing saved or
		// authenticated.
		Assert.Equal (new [] { false }, EnterToGameSocialService ());
		Assert.False (SocialServiceController.SocialServiseEnter);
		Assert.False (SocialServiceController.GetAuthenticated ());

		Game.Reset ();
		Application.platform = RuntimePlatform.IPhonePlayer;
		Debug.isDebugBuild = true;
		Local.userSignsIn = true;
		// This entry is seeded so the Empty check below can show that a successful debug iPhone
		// sign-in clears it.
		Social.Active.achievements ["raven"] = 100;
		Assert.Equal (new [] { true }, EnterToGameSocialService ());
		Assert.True (SocialServiceController.SocialServiseEnter);
		Assert.True (SocialServiceController.GetAuthenticated ());
		Assert.Empty (Social.Active.achievements);
	}

	[Fact]
	public void ALateSignInReportsTheAnimalsAlreadyCompleted ()
	{
		Game.Reset ();
		var game = Game.Start ();
		game.ResolveLevel ("NestRaven");
		game.ResolveLevel ("NestlingsFeeding");
		game.ResolveLevel ("WaterLilies");
		Local.userSignsIn = true;
		EnterToGameSocialService ();
		// An extra frame lets reporting after sign-in run. Of the three levels, only the crow
		// entry is expected.
		Engine.Step (1 / 30f);
		Assert.Equal (new Dictionary<string, double> { [GooglePlaySocialService.CROW_RESOLVE_ACHIEV_ID] = 100 }, PlayGamesPlatform.Instance.achievements);
	}

	[Fact]
	public void GooglePlayTakesTheAchievementsAt100AndTheSpiderStepByStep ()
	{
		Game.Reset ();
		Local.userSignsIn = true;
		EnterToGameSocialService ();
		var game = new GameObject ("GameManager").AddComponent<GameManager> ();
		game.ResolveAnimalsSocialServiceAchiev (GameManager.FROG_NAME);
		game.ScreenshotSocialServiceAchiev ();
		game.SpiderSocialServiceMissionIncrementing ();
		game.SpiderSocialServiceMissionIncrementing ();
		// Two spider increments give 2 here, while the other achievements go straight to 100.
		Assert.Equal (new Dictionary<string, double> {
			[GooglePlaySocialService.FROG_RESOLVE_ACHIEV_ID] = 100,
			[GooglePlaySocialService.SCREENSHOT_ACHIVE_ID] = 100,
			[GooglePlaySocialService.SPIDER_ACHIEV_ID] = 2,
		}, PlayGamesPlatform.Instance.achievements);
	}

	[Fact]
	public void GameCenterTakesTheSpiderAsElevenPerMissionAndTheRestThroughThePlugIn ()
	{
		Game.Reset ();
		Application.platform = RuntimePlatform.IPhonePlayer;
		Local.userSignsIn = true;
		var game = Game.Start ();
		EnterToGameSocialService ();
		var achievements = Social.Active.achievements;
		game.CompleteSpiderLevelUpMission ("Notes");
		game.CompleteSpiderLevelUpMission ("Hygiene");
		// Each spider mission adds 11, so two give 22. After nine the value reads 100, where 9 ×
		// 11 would be 99.
		Assert.Equal (22, achievements [IOSSocialService.SPIDER_ACHIEV_ID]);
		foreach (var level in new [] { "RaccoonFeeding", "RiverCrossing", "NestRaven", "NestlingsFeeding", "NestNightingale", "WaterLilies", "Kindergarten" }) {
			game.CompleteSpiderLevelUpMission (level);
		}
		Assert.Equal (100, achievements [IOSSocialService.SPIDER_ACHIEV_ID]);
		new IOSSocialService ().IncrementingAchievement (IOSSocialService.CROW_RESOLVE_ACHIEV_ID, success => { });
		// A direct service increment leaves no crow entry. Only the game manager call below sets
		// it.
		Assert.False (achievements.ContainsKey (IOSSocialService.CROW_RESOLVE_ACHIEV_ID));
		game.ResolveAnimalsSocialServiceAchiev (GameManager.CROW_NAME);
		game.ScreenshotSocialServiceAchiev ();
		Assert.Equal (100, achievements [IOSSocialService.CROW_RESOLVE_ACHIEV_ID]);
		Assert.Equal (100, achievements [IOSSocialService.SCREENSHOT_ACHIVE_ID]);
	}

	[Fact]
	public void ShowAchivsSocialOpensThePlatformsAchievements ()
	{
		Game.Reset ();
		// This call comes with no sign-in, yet the platform still records the view as shown.
		SocialServiceController.ShowAchivsSocial ();
		Assert.True (Social.Active.achievementsShown);
	}
}
