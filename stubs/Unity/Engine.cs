// Stands in for Unity's engine: the frame loop, scene loads, time, input, saved values and the log.
// Engine is the host's part, which Unity does itself: the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)> ();
		internal static List<(string name, AsyncOperation operation)> loads = new List<(string, AsyncOperation)> ();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		// The components of the objects active in the scene.
		internal static IEnumerable<Component> ActiveComponents () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components);

		// Registers what the scene of that name holds; a load builds it.
		public static void AddScene (string name, Action build) => scenes [name] = build;

		// An asset: it gets no messages, Find does not see it, loads keep it; its Instantiate copies are live.
		public static GameObject Prefab (string name)
		{
			var prefab = new GameObject (name) { asset = true };
			objects.Remove (prefab);
			return prefab;
		}

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds; t += 1 / 30f) {
				Step (1 / 30f);
			}
		}

		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame ();
			foreach (var load in loads.ToArray ()) {
				loads.Remove (load);
				foreach (var root in objects.Where (o => o.transform.parent == null && !o.kept).ToArray ()) {
					Object.Destroy (root);
				}
				Application.loadedLevelName = load.name;
				if (scenes.TryGetValue (load.name, out var build)) {
					build ();
				}
				load.operation.isDone = true;
			}
			var behaviours = ActiveComponents ().OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started && !b.destroyed)) {
				behaviour.started = true;
				behaviour.Send ("Start");
			}
			foreach (var behaviour in behaviours.Where (b => b.enabled && !b.destroyed)) {
				behaviour.Send ("Update");
			}
			foreach (var routine in routines.ToArray ()) {
				var wait = routine.routine.Current;
				bool ready = wait is WaitForSeconds w ? Time.time >= w.until : !(wait is AsyncOperation a) || a.isDone;
				if (routine.owner == null || ready && !routine.routine.MoveNext ()) {
					routines.Remove (routine);
				}
			}
		}

		// Forgets every object, scene, saved value and the clock, and the platforms' state.
		public static void Reset ()
		{
			foreach (var o in objects.ToArray ()) {
				Object.Destroy (o);
			}
			routines.Clear ();
			loads.Clear ();
			scenes.Clear ();
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Input.SetMouseButton (0, false);
			Input.NextFrame ();
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.Android;
			Debug.isDebugBuild = false;
			SocialPlatforms.Local.userSignsIn = false;
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.instance = null;
			Soomla.Levelup.LevelUpEvents.OnMissionCompleted = null;
			Soomla.Levelup.LevelUpEvents.OnWorldCompleted = null;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, wasHeld, down, up;

		// The host presses or releases the button; the game reads it frame by frame.
		public static void SetMouseButton (int button, bool isHeld) => held = isHeld;

		internal static void NextFrame ()
		{
			down = held && !wasHeld;
			up = wasHeld && !held;
			wasHeld = held;
		}

		public static bool GetMouseButtonDown (int button) => down;
		public static bool GetMouseButton (int button) => wasHeld;
		public static bool GetMouseButtonUp (int button) => up;
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";

		// On the next frame the scene replaces every root object not kept by DontDestroyOnLoad.
		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			var operation = new AsyncOperation ();
			Engine.loads.Add ((levelName, operation));
			return operation;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds (float seconds) => until = Time.time + seconds;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) => values.TryGetValue (key, out var value) ? value : 0;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void Save () { }
	}

	public static class Debug
	{
		public static bool isDebugBuild;

		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}
}
