/*
 * Implements ISocialService on Game Center. Entering starts authentication and, without waiting
 * for it, loads the achievement descriptions only to log their ids. Incrementing does not step a
 * counter. Instead it computes an absolute percentage from the spider mission count kept by
 * GameManager and reports it only when that percentage is nonzero. Reports go straight to a native
 * plugin, and the callback is not invoked on that path.
 */
using UnityEngine;
using Ingame;
using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;
using Forestry.SocialService;

namespace Forestry.SocialService
{
    public class IOSSocialService : ISocialService
    {
        public const string SPIDER_ACHIEV_ID = "spiders";
        public const int SPIDER_ACHIVE_COUNT = 9;

        public const string CROW_RESOLVE_ACHIEV_ID = "raven";
        public const string NIGHTINGALE_RESOLVE_ACHIEV_ID = "nightingale";
        public const string FROG_RESOLVE_ACHIEV_ID = "frog";
        public const string RACCOON_RESOLVE_ACHIEV_ID = "raccoon";

        public const string SCREENSHOT_ACHIVE_ID = "screenshot";

        public void EnterToService(SocialService.Callback callback)
        {
            Social.localUser.Authenticate((bool authenticated) =>
                {
                    callback.Invoke(authenticated);
                });
                
            Debug.Log("Load achievents");

            // Logs the ids, or a notice when none are found; the descriptions are not stored.
            Social.LoadAchievementDescriptions((IAchievementDescription[] descriptions) =>
            {
                if(descriptions.Length == 0)
                {
                    Debug.Log ("No achievements found!");
                }
                else
                {
                    foreach(var description in descriptions)
                    {
                        Debug.Log("Achive: " + description.id);
                    }
                }
            });
        }

        public void IncrementingAchievement(string achievementsID, SocialService.Callback callback)
        {
            var count = Singleton<GameManager>.Instance.GetSpiderLevelUpMissionCompleteCount();

            var progressValue = 0.0f;

            // Example: 9 missions give 100, 4 missions give 4 × 11 = 44, and any other id gives 0,
            // so nothing is sent.
            if(count == SPIDER_ACHIVE_COUNT && achievementsID == SPIDER_ACHIEV_ID)
            {
                progressValue = 100;
            }
            else
            {
                progressValue = GetIcrementingProgressValue(achievementsID) * count;
            }

            if (progressValue != 0)
            {
                AchievementReportProgress(achievementsID, progressValue, callback);
            }
        }

        public void AchievementReportProgress(string achievementID, float progress, SocialService.Callback callback)
        {
            GameCenterReportAchievementPlugin._ReportAchievement(achievementID, progress);
        }

        private float GetIcrementingProgressValue(string achievementsID)
        {
            if(achievementsID == SPIDER_ACHIEV_ID)
            {
                // Uses 11 per mission, so 8 missions give 88; the full 100 comes only from the
                // case above.
                return 11.0f;
            }
            return 0;
        }
    }
}
