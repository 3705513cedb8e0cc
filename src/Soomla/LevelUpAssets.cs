using System.Collections.Generic;
using Soomla.Levelup;

namespace Forestry.Soomla
{
	/// <summary>
	/// Builds the level tree: the initial world holds a world for each animal, and that a level for
	/// each of its scenes.
	/// </summary>
	public static class LevelUpAssets
	{
		/// <summary>
		/// Each level's "Spider mission", completed once its spider score reaches 1.
		/// </summary>
		public static List<Mission> spiderMissions = new List<Mission> ();

		public static World InicialWorld (List<Animals> animals)
		{
			spiderMissions = new List<Mission> ();
			var initialWorld = new World ("Initial world", "Initial world");
			foreach (var animal in animals) {
				var world = new World (GetWorldId (animal.animalName), animal.animalName);
				foreach (var levelName in animal.levels) {
					var level = new Level (GetLevelId (levelName), levelName);
					var score = new Score ("Spider score id" + level.ID);
					var mission = new RecordMission ("Spider mission id" + level.ID, "Spider mission", score, 1);
					level.AddScore (score);
					level.AddMission (mission);
					spiderMissions.Add (mission);
					world.AddInnerWorld (level);
				}
				initialWorld.AddInnerWorld (world);
			}
			return initialWorld;
		}

		public static string GetLevelId (string levelName)
		{
			return "Level " + levelName;
		}

		public static string GetWorldId (string animalName)
		{
			return "World " + animalName;
		}
	}
}
