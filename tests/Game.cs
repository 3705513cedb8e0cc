using System;
using System.Reflection;
using Forestry;
using Forestry.SocialService;
using Ingame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static world.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The engine's part in the tests, beside the example's: a new world, the game's start, a scene's
/// level, taps and the GUI's prefabs.
/// </summary>
static class Game
{
	public static void Reset ()
	{
		Engine.Reset ();
		GlobalSettings.autoplay = false;
		// The game chooses its social service once, by the platform of the time.
		typeof (SocialServiceController).GetField ("_socialService", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	/// <summary>
	/// The GameManager object made as the first scene makes it, and frames run past its 2 s to the
	/// main menu, which holds the GUI.
	/// </summary>
	public static GameManager Start ()
	{
		Engine.AddScene (GlobalSettings.main_menu_level_name, () => Gui ());
		var gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
		Engine.Run (2.2f);
		return gameManager;
	}

	/// <summary>
	/// A new world in which the game starts and plays the level of the scene that build makes.
	/// </summary>
	public static void Play (string scene, Action build)
	{
		Reset ();
		Engine.AddScene (scene, build);
		Start ().StartLevel (scene, true);
		Engine.Run (0.1f);
	}

	public static GameObject Controls ()
	{
		return Program.Make ("Main Camera", 0, 0, typeof (Camera), typeof (TouchController));
	}

	public static void Tap (Vector3 at)
	{
		Input.mousePosition = at;
		Input.SetMouseButton (0, true);
		Engine.Step (1 / 30f);
		Input.SetMouseButton (0, false);
		Engine.Run (0.1f);
	}

	public static GameObject Prefab (string name, GameObject parent, params Type[] components)
	{
		var prefab = Engine.Prefab (name);
		prefab.transform.SetParent (parent?.transform);
		foreach (var component in components) {
			prefab.AddComponent (component);
		}
		return prefab;
	}

	/// <summary>
	/// A canvas with GuiManager: each screen a prefab named after its field, with a button; the
	/// spider bar with three icons; the click clip 0.1 s long.
	/// </summary>
	public static GuiManager Gui ()
	{
		var gui = new GameObject ("Canvas").AddComponent<GuiManager> ();
		foreach (var field in typeof (GuiManager).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			var screen = Prefab (field.Name, null);
			if (field.FieldType == typeof (GameObject)) {
				Prefab ("Button", screen, typeof (Button));
				field.SetValue (gui, screen);
			} else {
				field.SetValue (gui, screen.AddComponent (field.FieldType));
			}
		}
		gui.childCheckPrefab.question = Prefab ("Question", gui.childCheckPrefab.gameObject, typeof (Text)).GetComponent<Text> ();
		Prefab ("Panel", gui.helpPrefab, typeof (HelpPanelController));
		gui.selectSharePrefab.AddComponent<ShareController> ();
		for (int i = 0; i < 3; i++) {
			Prefab ("Spider", gui.socialSpiderBarPrefab.gameObject);
		}
		Singleton<GUIAudioController>.Instance.clickClip = AudioClip.Create ("Click", 4410, 1, 44100, false);
		return gui;
	}
}
