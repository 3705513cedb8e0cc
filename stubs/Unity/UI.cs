// Stands in for Unity's engine: the UI's buttons and texts, with nothing drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> calls = new List<Action> ();

		public void AddListener (Action call) => calls.Add (call);

		public void Invoke () => calls.ForEach (call => call ());
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent ();
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
