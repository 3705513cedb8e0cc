using System.Collections.Generic;
using System.Linq;
using Forestry;
using Forestry.DragEvent;
using Forestry.Scenes;
using Forestry.Soomla;
using Ingame;
using Soomla.Levelup;
using UnityEngine;
using Xunit;

public class SceneTests
{
	static bool Saved (string level) => SoomlaLevelUp.GetLevel (LevelUpAssets.GetLevelId (level)).IsCompleted ();

	static GameObject DamCollider ()
	{
		var dam = Program.Make ("DamCollider", 0, 0, typeof (BoxCollider2D));
		dam.layer = LayerMask.NameToLayer ("DragCollider");
		return dam;
	}

	static DragController Food (string name, float x, float y, GameObject dam, params System.Type[] components)
	{
		var food = Program.Make (name, x, y, typeof (BoxCollider2D), typeof (DragController));
		food.GetComponent<DragController> ().endPos = dam.transform;
		foreach (var component in components) {
			food.AddComponent (component);
		}
		return food.GetComponent<DragController> ();
	}

	[Fact]
	public void TapObjectsTriggerTheirActions ()
	{
		Game.Reset ();
		Game.Controls ();
		var plain = Program.Make ("Plain", 0, 0, typeof (BoxCollider2D), typeof (ClickObject)).GetComponent<Animator> ();
		var blocking = Program.Make ("Blocking", 2, 0, typeof (BoxCollider2D), typeof (ClickObject));
		blocking.GetComponent<ClickObject> ().blockRepeat = true;
		var twoStay = Program.Make ("TwoStay", 4, 0, typeof (BoxCollider2D), typeof (ClickObject2Stay)).GetComponent<Animator> ();
		var back = Program.Make ("Back", 6, 0, typeof (BoxCollider2D), typeof (ClickObjectBackAction)).GetComponent<Animator> ();
		back.Play ("Stay2");
		foreach (var x in new [] { 0, 2, 4, 6 }) {
			Game.Tap (new Vector3 (x, 0, 0));
		}
		Assert.True (plain.GetBool ("Action"));
		Assert.False (blocking.GetComponent<Animator> ().GetBool ("Action"));
		Assert.True (twoStay.GetBool ("Action") && twoStay.GetBool ("ToStay2Bool"));
		Assert.True (back.GetBool ("Action2") && !back.GetBool ("Action"));
		blocking.GetComponent<Animator> ().Play ("Stay");
		back.Play ("Stay");
		Game.Tap (new Vector3 (2, 0, 0));
		Game.Tap (new Vector3 (6, 0, 0));
		Assert.True (blocking.GetComponent<Animator> ().GetBool ("Action"));
		Assert.True (back.GetBool ("Action"));
	}

	[Fact]
	public void ClipEventsReachTheGame ()
	{
		Game.Reset ();
		Game.Controls ();
		Program.Make ("LevelController", 0, 0, typeof (LevelController));
		var actor = Program.Make ("Actor", 0, 0, typeof (BoxCollider2D), typeof (AnimationEvent));
		actor.GetComponent<AnimationEvent> ().use_tap = true;
		var door = Program.Make ("Door", 5, 0, typeof (ClickObject));
		Singleton<SceneAudioController>.Instance.clips.Add (AudioClip.Create ("Wind", 44100, 1, 44100, false));
		var heard = new List<string> ();
		Singleton<GameEventManager>.Instance.AddListener<OnGameBegine> (e => heard.Add ("begin"), door);
		Singleton<GameEventManager>.Instance.AddListener<GameCustomEvent> (e => heard.Add (e.args + " from " + e.sender.name), door);
		Engine.Step (1 / 30f);
		actor.SendMessage ("SendIntroEndEvent");
		actor.SendMessage ("SendGameCustomEvent", "Hello");
		actor.SendMessage ("ForceTouch", "Door");
		actor.SendMessage ("SendRandomeAnimation", "Blink,1,true");
		actor.SendMessage ("SendRandomeAnimation", "Yawn,0");
		actor.SendMessage ("SendRandomeAnimation", "Nod,1,false");
		Singleton<LevelController>.Instance.levelComplete = true;
		actor.SendMessage ("SendRandomeAnimation", "Bow,1,true");
		actor.SendMessage ("SendRandomeAnimation", "Wave,1,false");
		actor.SendMessage ("PlayAudio", "Wind");
		Game.Tap (Vector3.zero);
		Assert.Equal (new [] { "Hello from Actor", "begin" }, heard);
		var animator = actor.GetComponent<Animator> ();
		Assert.True (door.GetComponent<Animator> ().GetBool ("Action"));
		Assert.True (animator.GetBool ("Blink") && animator.GetBool ("Tap") && !animator.GetBool ("Yawn"));
		Assert.True (animator.GetBool ("Nod") && animator.GetBool ("Bow") && !animator.GetBool ("Wave"));
		Assert.True (Singleton<SceneAudioController>.Instance.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void DragAndDrop ()
	{
		Game.Reset ();
		Game.Controls ();
		var dam = DamCollider ();
		dam.AddComponent<SpriteRenderer> ().sortingLayerName = "Animals";
		var rock = Program.Make ("Rock", 0, 3, typeof (BoxCollider2D));
		rock.layer = dam.layer;
		var item = Food ("Item", -4, 0, dam);
		var other = Food ("Other", 4, 0, dam);
		var events = new List<string> ();
		foreach (var type in new [] { typeof (OnDragBegine), typeof (OnDragBreakDistance), typeof (OnDragToFinish), typeof (OnReversToFinish), typeof (OnColliderUp), typeof (OnDragToStart), typeof (OnReversToStart) }) {
			typeof (SceneTests).GetMethod ("Log").MakeGenericMethod (type).Invoke (null, new object[] { events, rock });
		}
		Input.mousePosition = new Vector3 (-4, 0, 0);
		Input.SetMouseButton (0, true);
		Engine.Step (1 / 30f);
		var sprite = item.GetComponent<SpriteRenderer> ();
		Assert.Equal (1.2f, item.transform.localScale.x, 3);
		Assert.Equal ("Top", sprite.sortingLayerName);
		Program.Drag (new Vector3 (-4, 0, 0), Vector3.zero);
		Assert.False (item.GetComponent<Collider2D> ().enabled);
		Assert.Equal ("Animals", sprite.sortingLayerName);
		Engine.Run (0.5f);
		Assert.Equal (new [] { "OnDragBegine", "OnDragBreakDistance", "OnDragToFinish", "OnReversToFinish" }, Of (events, "Item"));
		Program.Drag (new Vector3 (4, 0, 0), new Vector3 (0, 3, 0));
		Engine.Run (0.5f);
		Assert.Equal (new [] { "OnDragBegine", "OnDragBreakDistance", "OnColliderUp Rock", "OnDragToStart", "OnReversToStart" }, Of (events, "Other"));
		Assert.Equal (new Vector3 (4, 0, 0), other.transform.position);
	}

	static IEnumerable<string> Of (List<string> events, string name)
	{
		return events.Where (e => e.StartsWith (name + " ")).Select (e => e.Substring (name.Length + 1)).Distinct ();
	}

	public static void Log<E> (List<string> events, GameObject owner) where E : DragEventBase
	{
		Singleton<DragEventManager>.Instance.AddListener<E> (e => events.Add (e.dragObject.name + " " + typeof (E).Name + (e is OnColliderUp ? " " + e.target.name : "")), owner);
	}

	[Fact]
	public void RaccoonFeedingCountsEachFoodOnceEatenAndResolves ()
	{
		Game.Play ("RaccoonFeeding", Program.BuildRaccoonFeeding);
		var raccoon = GameObject.Find ("Raccoon");
		var level = Singleton<LevelController>.Instance;
		Program.Drag (new Vector3 (-4, -3, 0), Vector3.zero);
		Engine.Run (0.5f);
		Assert.Equal (0, level._complete);
		raccoon.SendMessage ("SendGameCustomEvent", "Eated");
		Engine.Run (0.1f);
		Assert.Equal (1, level._complete);
		Program.Drag (new Vector3 (4, -3, 0), Vector3.zero);
		Engine.Run (0.5f);
		raccoon.SendMessage ("SendGameCustomEvent", "Eated");
		Engine.Run (0.1f);
		Assert.True (level.levelComplete && Saved ("RaccoonFeeding"));
		Assert.True (raccoon.GetComponent<Animator> ().GetBool ("Joy"));
	}

	[Fact]
	public void RiverCrossingCountsStonesAndTakesTheRopeFromTheTwelfth ()
	{
		GameObject rope = null;
		Game.Play ("RiverCrossing", () => {
			Game.Controls ();
			Program.Make ("LevelController", 0, 0, typeof (LevelController)).GetComponent<LevelController> ().needComplete = 13;
			Program.Make ("Raccoon", 0, 5, typeof (Animator), typeof (RacoonRiverController));
			var dam = DamCollider ();
			for (int i = 0; i < 12; i++) {
				Food ("Stone", i + 1, -3, dam);
			}
			var bridge = new GameObject ("Bridge");
			var bridgeRope = Program.Make ("BridgeRope", 0, 8, typeof (SpriteRenderer));
			bridgeRope.transform.SetParent (bridge.transform);
			bridgeRope.GetComponent<Renderer> ().enabled = false;
			var ropeDrag = Food ("Rope", -3, -3, dam, typeof (RiverCrossingRopeDragController)).GetComponent<RiverCrossingRopeDragController> ();
			ropeDrag.damCollider = dam;
			ropeDrag.ropeInBridge = bridge;
			rope = ropeDrag.gameObject;
		});
		var bridgeRope = GameObject.Find ("BridgeRope").GetComponent<Renderer> ();
		Program.Drag (new Vector3 (-3, -3, 0), Vector3.zero);
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (-3, -3, 0), rope.transform.position);
		for (int i = 0; i < 12; i++) {
			Program.Drag (new Vector3 (i + 1, -3, 0), Vector3.zero);
			Engine.Run (0.5f);
		}
		Assert.Equal (12, Singleton<LevelController>.Instance._complete);
		Assert.False (bridgeRope.enabled);
		Program.Drag (new Vector3 (-3, -3, 0), Vector3.zero);
		Engine.Run (0.5f);
		Assert.True (bridgeRope.enabled && Saved ("RiverCrossing"));
		Assert.True (GameObject.Find ("Raccoon").GetComponent<Animator> ().GetBool ("Correct"));
	}

	[Fact]
	public void TheRavenIsFullAfterTwoSwallowedItems ()
	{
		Kids_Raven_Controller raven = null;
		var worms = new List<DragController> ();
		Game.Play ("NestlingsFeeding", () => {
			Game.Controls ();
			var dam = DamCollider ();
			raven = Program.Make ("Raven", 0, 5, typeof (Kids_Raven_Controller)).GetComponent<Kids_Raven_Controller> ();
			raven.damCollider = dam;
			for (int i = 1; i <= 3; i++) {
				worms.Add (Food ("Worm", i * 2, -3, dam, typeof (SpriteRenderer)));
			}
		});
		Assert.False (raven.damCollider.activeSelf);
		foreach (var worm in worms) {
			Program.Drag (worm.transform.position, Vector3.zero);
			Engine.Run (0.5f);
		}
		var animator = raven.GetComponent<Animator> ();
		Assert.True (animator.GetBool ("Swallow") && animator.GetBool ("FullBool"));
		Assert.Equal (1, Singleton<LevelController>.Instance._complete);
		Assert.True (Saved ("NestlingsFeeding"));
		Assert.Equal (0, worms [1].GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (new Vector3 (6, -3, 0), worms [2].transform.position);
	}

	[Fact]
	public void TheRightBellsInOrderCompleteTheNotesAndAWrongOneStartsAgain ()
	{
		NotesController notes = null;
		var colors = new [] { NotesController.Color.blue, NotesController.Color.orange, NotesController.Color.blue };
		Game.Play ("Notes", () => {
			Game.Controls ();
			Program.Make ("LevelController", 0, 0, typeof (LevelController));
			Program.Make ("Intro", 0, 0, typeof (AnimationEvent));
			Program.Make ("Nightingale", 0, 5, typeof (Animator), typeof (NoteNightingaleController));
			notes = new GameObject ("Notes").AddComponent<NotesController> ();
			notes.timeToDelay = 1f;
			notes.notes = colors.Select ((color, i) => new NotesController.Note { color = color, instance = Program.Make ("Note" + i, 0, 3, typeof (Animator)) }).ToList ();
			var bells = new [] { NotesController.Color.blue, NotesController.Color.orange, NotesController.Color.violet };
			for (int i = 0; i < bells.Length; i++) {
				Program.Make ("Bell", i * 2, -3, typeof (BoxCollider2D), typeof (NotesBellController)).GetComponent<NotesBellController> ().color = bells [i];
			}
		});
		Game.Tap (new Vector3 (0, -3, 0));
		Assert.False (GameObject.Find ("Nightingale").GetComponent<Animator> ().GetBool ("Correct"));
		GameObject.Find ("Intro").SendMessage ("SendIntroEndEvent");
		Engine.Run (3.2f);
		Assert.True (notes.notes [0].instance.activeSelf);
		Game.Tap (new Vector3 (0, -3, 0));
		Engine.Run (1.1f);
		Assert.True (notes.notes [1].instance.activeSelf);
		Game.Tap (new Vector3 (2, -3, 0));
		Game.Tap (new Vector3 (4, -3, 0));
		Engine.Run (2f);
		var nightingale = GameObject.Find ("Nightingale").GetComponent<Animator> ();
		Assert.True (nightingale.GetBool ("Sorrow"));
		Assert.Equal (new [] { true, false, false }, notes.notes.Select (n => n.instance.activeSelf));
		foreach (var x in new [] { 0, 2, 0 }) {
			Game.Tap (new Vector3 (x, -3, 0));
			Engine.Run (0.6f);
		}
		Engine.Run (1.5f);
		Assert.True (Saved ("Notes"));
		Assert.True (nightingale.GetBool ("Correct") && nightingale.GetBool ("Joy"));
	}

	[Fact]
	public void TheFrogJumpsToTheNextOpenLilyAndCompletesOnTheThird ()
	{
		GameObject frog = null;
		Game.Play ("WaterLilies", () => {
			Game.Controls ();
			frog = Program.Make ("Frog", 0, 5, typeof (FrogWLController));
			Program.Make ("Hendgehog", 0, 8, typeof (Animator));
			Program.Make ("Clips", 0, 8, typeof (AnimationEvent));
			for (int i = 1; i <= 3; i++) {
				Program.Make ("Lily", i * 2, 0, typeof (Animator), typeof (BoxCollider2D), typeof (WaterLiies_LiliesController)).GetComponent<WaterLiies_LiliesController> ().step = i;
			}
		});
		var clips = GameObject.Find ("Clips");
		var animator = frog.GetComponent<Animator> ();
		System.Action<int, string> jump = (lily, expected) => {
			clips.SendMessage ("SendGameCustomEvent", "step" + lily + "open");
			Engine.Run (0.1f);
			Game.Tap (new Vector3 (lily * 2, 0, 0));
			Assert.True (animator.GetBool (expected));
			frog.SendMessage ("Landing", lily);
		};
		Game.Tap (new Vector3 (2, 0, 0));
		Assert.False (animator.GetBool ("Jamp1"));
		jump (1, "Jamp1");
		Assert.Equal (1, FrogWLController.currentStep);
		clips.SendMessage ("SendGameCustomEvent", "step1close");
		Engine.Run (0.1f);
		Assert.True (animator.GetBool ("Back0"));
		frog.SendMessage ("Landing", 0);
		jump (1, "Jamp1");
		jump (2, "Jamp2");
		jump (3, "Jamp3");
		clips.SendMessage ("SendGameCustomEvent", "step3close");
		Engine.Run (0.1f);
		Assert.False (GameObject.Find ("Hendgehog").GetComponent<Animator> ().enabled);
		Assert.True (Saved ("WaterLilies") && animator.GetBool ("Joy"));
	}

	[Fact]
	public void GuiScreensComeUnderTheCanvasWithTheirSound ()
	{
		Game.Reset ();
		var gui = Game.Gui ();
		Engine.Step (1 / 30f);
		foreach (var get in typeof (GuiManager).GetMethods ().Where (m => m.DeclaringType == typeof (GuiManager) && m.GetParameters ().Length == 0)) {
			get.Invoke (gui, null);
		}
		var screens = gui.transform.Cast<Transform> ().ToList ();
		Assert.Equal ("aboutPrefab endGamePrefab levelDownPrefab localizationPrefab mExit mInternetPrefab shareScreenShotPrefab starsMenuPrefab waiterFullscreenPrefab waiterScreenUploadBar",
			string.Join (" ", screens.Select (t => t.gameObject.name).OrderBy (n => n, System.StringComparer.Ordinal)));
		var click = Singleton<GUIAudioController>.Instance.GetComponent<AudioSource> ();
		foreach (var screen in screens) {
			Engine.Run (0.2f);
			Assert.False (click.isPlaying);
			screen.gameObject.GetComponentInChildren<UnityEngine.UI.Button> ().onClick.Invoke ();
			Assert.True (click.isPlaying);
		}

		int allowed = 0;
		for (int wrong = 1; wrong >= 0; wrong--) {
			gui.GetChildCheck (() => allowed++);
			var check = gui.gameObject.GetComponentInChildren<ChildCheck> ();
			check.Answer (check.question.text.Split (" + ").Sum (int.Parse) + wrong);
			Assert.True (check == null);
			Assert.Equal (1 - wrong, allowed);
		}

		gui.GetHelp (Engine.Prefab ("Picture"));
		Assert.Equal ("Picture", gui.gameObject.GetComponentInChildren<HelpPanelController> ().transform.Cast<Transform> ().Single ().gameObject.name);

		gui.GetSocialSpiderBar (2);
		Engine.Run (1.9f);
		Assert.Null (gui.gameObject.GetComponentInChildren<SocialSpiderBarGUIController> ());
		Engine.Run (0.2f);
		Assert.Equal (new [] { true, true, false }, gui.gameObject.GetComponentInChildren<SocialSpiderBarGUIController> ().transform.Cast<Transform> ().Select (t => t.gameObject.activeSelf));

		gui.GetMenu ();
		gui.GetMenu (true);
		gui.GetSelectShare (ShareController.ShareType.ScreenShot);
		Assert.NotNull (GameObject.Find ("gameGuiPrefab"));
		Assert.NotNull (GameObject.Find ("mapGuiPrefab"));
		Assert.Equal (ShareController.ShareType.ScreenShot, GameObject.Find ("selectSharePrefab").GetComponent<ShareController> ().shareType);
		var target = new GameObject ("Target");
		Assert.Contains (gui.GetWaiter (target.transform).transform, target.transform.Cast<Transform> ());
	}
}
