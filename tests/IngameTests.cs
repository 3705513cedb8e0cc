using System.Collections.Generic;
using Forestry;
using Ingame;
using UnityEngine;
using Xunit;

public class IngameTests
{
	[Fact]
	public void QueuedEventsReachLiveListenersOnALaterFrameInOrder ()
	{
		Game.Reset ();
		var bus = Singleton<GameEventManager>.Instance;
		var owner = new GameObject ("Owner");
		var gone = new GameObject ("Gone");
		var heard = new List<string> ();
		bus.AddListener<GameCustomEvent> (e => heard.Add (e.args), owner);
		bus.AddListener<OnGameBegine> (e => {
			heard.Add ("begin");
			bus.RemoveListener<OnGameBegine> (owner);
		}, owner);
		bus.AddListener<GameCustomEvent> (e => heard.Add ("gone"), gone);
		Object.Destroy (gone);
		bus.QueueEvent (new GameCustomEvent ("a", null));
		bus.QueueEvent (new OnGameBegine ());
		bus.QueueEvent (new GameCustomEvent ("b", null));
		bus.QueueEvent (new OnGameBegine ());
		Assert.Empty (heard);
		Engine.Step (1 / 30f);
		Assert.Equal (new [] { "a", "begin", "b" }, heard);
	}

	[Fact]
	public void ATaskRunsOnceAfterItsDelay ()
	{
		Game.Reset ();
		int runs = 0;
		Singleton<TaskManager>.Instance.AddTask (1, task => runs++);
		Engine.Run (0.9f);
		Assert.Equal (0, runs);
		Engine.Run (2);
		Assert.Equal (1, runs);
	}

	class Touched : MonoBehaviour, ITouch2D
	{
		public List<string> calls = new List<string> ();
		public void OnTouchBegin (Vector2 input) => calls.Add ("begin " + input.x);
		public void OnTouchEnded (Vector2 input) => calls.Add ("ended " + input.x);
		public GameObject GetObject () => gameObject;
	}

	class Dragged : Touched, IDrag2D
	{
		public void OnDrag (Vector2 input) => calls.Add ("drag " + input.x);
		public void OnDragEnded (Vector2 input) => calls.Add ("dragEnded " + input.x);
	}

	[Fact]
	public void TouchControllerHandsTapsAndDragsToTheObjectUnderThePointer ()
	{
		Game.Reset ();
		Game.Controls ();
		var tapped = Program.Make ("Tapped", 3, 0, typeof (BoxCollider2D), typeof (Touched)).GetComponent<Touched> ();
		var dragged = Program.Make ("Dragged", 0, 0, typeof (BoxCollider2D), typeof (Dragged)).GetComponent<Dragged> ();
		var drags = new List<string> ();
		System.Action<Vector2, string> onDrag = (position, name) => drags.Add (name);
		TouchController.OnDrag += onDrag;
		Game.Tap (new Vector3 (3, 0, 0));
		Program.Drag (Vector3.zero, new Vector3 (1, 0, 0));
		TouchController.OnDrag -= onDrag;
		Assert.Equal (new [] { "begin 3", "ended 3" }, tapped.calls);
		Assert.Equal ("begin 0", dragged.calls [0]);
		Assert.Equal ("drag 1", dragged.calls [dragged.calls.Count - 2]);
		Assert.Equal ("dragEnded 1", dragged.calls [dragged.calls.Count - 1]);
		Assert.Equal (10, drags.Count);
		Assert.All (drags, name => Assert.Equal ("Dragged", name));
	}

	[Fact]
	public void LoaderReplacesTheSceneAndKeepsTheManagers ()
	{
		Game.Reset ();
		Engine.AddScene ("Next", () => new GameObject ("New"));
		var old = new GameObject ("Old");
		var gameManager = new GameObject ("GameManager").AddComponent<GameManager> ();
		var kept = new Object[] { gameManager, Singleton<GlobalEventManager>.Instance, Singleton<TaskManager>.Instance, Singleton<Loader>.Instance };
		bool loaded = false;
		Singleton<GlobalEventManager>.Instance.AddListener<OnLevelLoaded> (e => loaded = true, gameManager.gameObject);
		Singleton<Loader>.Instance.LoadLevelAsync ("Next", true);
		Engine.Run (0.1f);
		Assert.True (old == null);
		Assert.NotNull (GameObject.Find ("New"));
		Assert.Equal ("Next", Application.loadedLevelName);
		Assert.All (kept, manager => Assert.True (manager != null));
		Assert.True (loaded);
	}
}
