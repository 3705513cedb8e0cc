// The start: does the engine's part and no more. It registers the raccoon feeding scene as its scene
// file would hold it, makes the GameManager object as the first scene does, and plays the scene with
// the input stand-in and the raccoon's clip events.
using System;
using Forestry;
using Forestry.Scenes;
using Forestry.Soomla;
using Ingame;
using Soomla.Levelup;
using UnityEngine;

public static class Program
{
	static void Main ()
	{
		Engine.AddScene ("RaccoonFeeding", BuildRaccoonFeeding);
		new GameObject ("GameManager").AddComponent<GameManager> ();
		while (Application.loadedLevelName != GlobalSettings.main_menu_level_name) {
			Engine.Step (1 / 30f);
		}
		Singleton<GameManager>.Instance.PlayAnimals (GameManager.RACCOON_NAME);
		Engine.Run (0.5f);
		foreach (var food in new [] { "Apple", "Fish" }) {
			Drag (GameObject.Find (food).transform.position, GameObject.Find ("DamCollider").transform.position);
			Engine.Run (1);
			GameObject.Find ("Raccoon").SendMessage ("SendGameCustomEvent", "Eated");
			Engine.Run (0.5f);
		}
		var level = SoomlaLevelUp.GetLevel (LevelUpAssets.GetLevelId ("RaccoonFeeding"));
		System.Console.WriteLine ("RaccoonFeeding level completed: " + level.IsCompleted ());
	}

	public static void BuildRaccoonFeeding ()
	{
		Make ("Main Camera", 0, 0, typeof (Camera), typeof (TouchController));
		Make ("LevelController", 0, 0, typeof (LevelController)).GetComponent<LevelController> ().needComplete = 2;
		Make ("Raccoon", 0, 0, typeof (Animator), typeof (RaccoonFeedingController), typeof (AnimationEvent));
		var dam = Make ("DamCollider", 0, 0, typeof (BoxCollider2D));
		dam.layer = LayerMask.NameToLayer ("DragCollider");
		Make ("Apple", -4, -3, typeof (BoxCollider2D), typeof (DragController), typeof (RaccoonFeedingEatController)).GetComponent<DragController> ().endPos = dam.transform;
		Make ("Fish", 4, -3, typeof (BoxCollider2D), typeof (DragController), typeof (RaccoonFeedingEatController)).GetComponent<DragController> ().endPos = dam.transform;
	}

	public static GameObject Make (string name, float x, float y, params Type[] components)
	{
		var obj = new GameObject (name);
		obj.transform.position = new Vector3 (x, y, 0);
		foreach (var component in components) {
			obj.AddComponent (component);
		}
		return obj;
	}

	// Presses, moves the pointer over a few frames and releases it.
	public static void Drag (Vector3 from, Vector3 to)
	{
		Input.SetMouseButton (0, true);
		for (int i = 0; i <= 10; i++) {
			Input.mousePosition = from + (to - from) * (i / 10f);
			Engine.Step (1 / 30f);
		}
		Input.SetMouseButton (0, false);
		Engine.Step (1 / 30f);
	}
}
