// Stands in for Soomla's level-up module, written from the game's calls alone: worlds, levels, scores
// and missions, with the completions saved in PlayerPrefs and events raised as things complete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Levelup
{
	public static class SoomlaLevelUp
	{
		public static World InitialWorld { get; private set; }

		public static void Initialize (World initialWorld) => InitialWorld = initialWorld;

		public static Level GetLevel (string id) => Levels ().FirstOrDefault (l => l.ID == id);
		public static World GetWorld (string id) => All (InitialWorld).FirstOrDefault (w => w.ID == id);
		public static int GetLevelCount () => Levels ().Count ();
		public static int GetCompletedLevelCount () => Levels ().Count (l => l.IsCompleted ());

		static IEnumerable<World> All (World world) => world.InnerWorldsList.SelectMany (All).Prepend (world);
		static IEnumerable<Level> Levels () => All (InitialWorld).OfType<Level> ();
	}

	public class World
	{
		public string ID, Name;
		public World ParentWorld;
		public List<World> InnerWorldsList = new List<World> ();
		public List<Mission> Missions = new List<Mission> ();
		public Dictionary<string, Score> Scores = new Dictionary<string, Score> ();

		public World (string id, string name)
		{
			ID = id;
			Name = name;
		}

		public void AddInnerWorld (World world)
		{
			world.ParentWorld = this;
			InnerWorldsList.Add (world);
		}

		public void AddMission (Mission mission) => Missions.Add (mission);
		public void AddScore (Score score) => Scores [score.ID] = score;
		public World GetInnerWorldAt (int index) => index < InnerWorldsList.Count ? InnerWorldsList [index] : null;
		public virtual bool IsCompleted () => InnerWorldsList.Count > 0 && InnerWorldsList.All (w => w.IsCompleted ());
	}

	public class Level : World
	{
		public enum LevelState { Idle, Running, Ended, Completed }

		public LevelState State { get; private set; }

		public Level (string id, string name) : base (id, name) { }

		public override bool IsCompleted () => PlayerPrefs.GetInt ("soomla.level.completed." + ID) == 1;

		public void Start ()
		{
			State = LevelState.Running;
			foreach (var score in Scores.Values) {
				score.Reset ();
			}
		}

		/// <summary>
		/// Only a completed end is saved and announced, up through the worlds it completes;
		/// Soomla's level also counts its plays and times them.
		/// </summary>
		public void End (bool completed)
		{
			State = completed ? LevelState.Completed : LevelState.Ended;
			if (completed && !IsCompleted ()) {
				PlayerPrefs.SetInt ("soomla.level.completed." + ID, 1);
				PlayerPrefs.Save ();
				for (World world = this; world != null && world.IsCompleted (); world = world.ParentWorld) {
					LevelUpEvents.OnWorldCompleted?.Invoke (world);
				}
			}
		}

		public void Restart (bool completed)
		{
			End (completed);
			Start ();
		}
	}

	/// <summary>
	/// Keeps only an unsaved running total; Soomla's score also keeps a saved record.
	/// </summary>
	public class Score
	{
		public string ID;
		double temp;
		internal Action changed;

		public Score (string id) => ID = id;

		public void Inc (double amount)
		{
			temp += amount;
			changed?.Invoke ();
		}

		public double GetTempScore () => temp;
		internal void Reset () => temp = 0;
	}

	public class Mission
	{
		public string ID, Name;

		public Mission (string id, string name)
		{
			ID = id;
			Name = name;
		}

		public bool IsCompleted () => PlayerPrefs.GetInt ("soomla.mission.completed." + ID) == 1;

		protected void SetCompleted ()
		{
			if (!IsCompleted ()) {
				PlayerPrefs.SetInt ("soomla.mission.completed." + ID, 1);
				PlayerPrefs.Save ();
				LevelUpEvents.OnMissionCompleted?.Invoke (this);
			}
		}
	}

	// Completes once its score reaches the goal.
	public class RecordMission : Mission
	{
		public RecordMission (string id, string name, Score score, double goal) : base (id, name)
		{
			score.changed += () => {
				if (score.GetTempScore () >= goal) {
					SetCompleted ();
				}
			};
		}
	}

	public static class LevelUpEvents
	{
		public static Action<Mission> OnMissionCompleted;
		public static Action<World> OnWorldCompleted;
	}
}
