// Stands in for the game's iOS plug-in, its bridge to Game Center: a report goes to the active platform.
using UnityEngine;

public static class GameCenterReportAchievementPlugin
{
	public static void _ReportAchievement (string achievementID, float progress) => Social.Active.Report (achievementID, progress, false, null);
}
