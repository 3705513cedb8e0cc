/*
 * Implements ISocialService on Google Play Games. Entering activates the Play Games platform, with
 * debug logging only in debug builds, then authenticates the local user through the Social API.
 * Incrementing adds one step to the given achievement, and reporting forwards the progress value
 * unchanged. Each callback receives the platform's success flag. The constants are achievement
 * ids.
 */
using UnityEngine;
using GooglePlayGames;
using Forestry.SocialService;
using UnityEngine.SocialPlatforms;

namespace Forestry.SocialService
{
    public class GooglePlaySocialService : ISocialService
    {
        public const string SPIDER_ACHIEV_ID = "YOUR_SPIDER_ACHIEVEMENT_ID";
        public const string CROW_RESOLVE_ACHIEV_ID = "YOUR_CROW_ACHIEVEMENT_ID";
        public const string NIGHTINGALE_RESOLVE_ACHIEV_ID = "YOUR_NIGHTINGALE_ACHIEVEMENT_ID";
        public const string FROG_RESOLVE_ACHIEV_ID = "YOUR_FROG_ACHIEVEMENT_ID";
        public const string RACCOON_RESOLVE_ACHIEV_ID = "YOUR_RACCOON_ACHIEVEMENT_ID";

        public const string SCREENSHOT_ACHIVE_ID = "YOUR_SCREENSHOT_ACHIEVEMENT_ID";

        public void EnterToService(SocialService.Callback callback)
        {

            PlayGamesPlatform.DebugLogEnabled = Debug.isDebugBuild;
            // Activation makes the Play Games plugin the active Social platform, so the
            // Authenticate call below goes to Google Play.
            PlayGamesPlatform.Activate();

            Social.localUser.Authenticate((bool authenticated) =>
                {
                    callback.Invoke(authenticated);
                });
        }

        public void IncrementingAchievement(string id, SocialService.Callback callback)
        {

            // Sends a step count of 1, so each call advances the achievement by a single step.
            PlayGamesPlatform.Instance.IncrementAchievement(id, 1, (bool success) => 
            {
                callback.Invoke(success);
            });
        }

        public void AchievementReportProgress(string achievementID, float progress, SocialService.Callback callback)
        {
            PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, (bool success) => 
            {
                callback.Invoke(success);

            });
        }

    }
}
