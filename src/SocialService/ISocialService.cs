namespace Forestry.SocialService
{
    /// <summary>
    /// A platform's sign-in and achievement service, as SocialServiceController uses it.
    /// </summary>
    public interface ISocialService
    {
        void EnterToService(SocialService.Callback callback);

        void IncrementingAchievement(string id, SocialService.Callback callback);

        void AchievementReportProgress(string id, float progress, SocialService.Callback callback);
    }
}
