/*
 * A static front over an ISocialService picked by platform and created on first use. Entering
 * authenticates the player; on success it stores a persistent flag in PlayerPrefs and, in debug
 * builds, resets all Game Center achievements. In both outcomes it queues OnAuthenticated on
 * GlobalEventManager. Increment and progress calls forward to the service and log the result
 * through Ingame.Console. Authentication status and the achievements screen come straight from the
 * Social API.
 */
using UnityEngine;
using Ingame;
using System;
using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Forestry.SocialService;



namespace Forestry.SocialService
{
    public static class SocialServiceController
    {
        /// <summary>
        /// Queued after every sign-in attempt and carries its outcome.
        /// </summary>
        public class OnAuthenticated : EventArgs
        {
            public bool success;

            public OnAuthenticated(bool success)
            {
                this.success = success;
            }
        }

        /// <summary>
        /// Stored as int 1 or 0; a missing key reads as 0, which is false. It is set to true here
        /// only after a successful sign-in.
        /// </summary>
        public static bool SocialServiseEnter
        {
            get { return PlayerPrefs.GetInt("SocialServiseEnter") == 1; }
            set 
            {
                PlayerPrefs.SetInt("SocialServiseEnter", value == true ? 1 : 0);
                // Saves right away, so the flag survives even if the app quits.
                PlayerPrefs.Save(); 
            }
        }

        private static ISocialService _socialService;
        private static ISocialService  socialService
        {
            get
            {
                // Created on first use: Game Center's on iOS, Google Play's elsewhere.
                if(_socialService == null)
                {
                    // Only IPhonePlayer gets Game Center; Android, the editor and every other
                    // platform get Google Play.
                    _socialService = Application.platform == RuntimePlatform.IPhonePlayer ? (ISocialService)new IOSSocialService() : new GooglePlaySocialService();
                }

                return _socialService;
            }
        }

        public static void EnterToGameSocialService()
        {
            if (socialService == null)
                return;

            socialService.EnterToService((bool success) =>
                    {
                        if(success)
                        {
                            SocialServiseEnter = true;
                            Ingame.Console.Log("Enter Game Service");

                            if(Debug.isDebugBuild)
                            {
                                // Debug builds wipe achievements after each successful sign-in,
                                // and the result is only logged.
                                GameCenterPlatform.ResetAllAchievements((bool reset) => 
                                    {
                                        Debug.Log("This is DEBUG build. Reset Achievements is " + reset);
                                    });
                            }
                        }
                        else
                        {
                            Debug.LogError("Game Service Authenticate false!");
                        }

                        // Queued for failure too, so listeners also learn when sign-in did not
                        // succeed.
                        Singleton<GlobalEventManager>.Instance.QueueEvent(new OnAuthenticated(success));
                    }
                );
        }

        public static bool GetAuthenticated()
        {
            // Asks the Social API live instead of the stored SocialServiseEnter flag, which can
            // stay true after a session ends.
            return Social.localUser.authenticated;
        }

        public static void ShowAchivsSocial()
        {
            Social.ShowAchievementsUI();
        }

        public static void IncrementingAchivment(string achievementsID)
        {
            if (socialService == null)
                return;

            // Callback success controls only which log line is written; nothing is retried or
            // stored.
            socialService.IncrementingAchievement (achievementsID, (bool success) => 
                {
                    if(success)
                    {
                        Ingame.Console.Log("Increment Achievement with id {0}.", achievementsID);
                    }
                    else
                    {
                        Ingame.Console.Log("Increment Achievement with id {0} FAIL!", achievementsID);
                    }
	            });
        }

        public static void AchievementReportProgress(string achievementID, float progress)
        {
            if (socialService == null)
                return;

            // Logs the id and progress value for both success and failure.
            socialService.AchievementReportProgress(achievementID, progress, (bool success) => 
                {
                    if(success)
                    {
                        Ingame.Console.Log("Achievement id {0} report progress is {1}", achievementID, progress);
                    }
                    else
                    {
                        Ingame.Console.Log("Achievement with id {0} Report Progress {1} is FAIL!", achievementID, progress);
                    }
                });
        }
    }
}
