namespace Forestry
{
	public static class GlobalSettings
	{
		/// <summary>
		/// In autoplay the levels play one after another and no progress is saved.
		/// </summary>
		public static bool autoplay;
		public static bool playStartNarratorOnMap;
		public static string main_menu_level_name = "MainMenu";
		public static string map_level_name = "Map";
	}
}
