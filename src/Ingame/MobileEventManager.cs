using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ingame
{
	/// <summary>
	/// Event bus: queued events are delivered in Update, in the order queued, to the listeners of
	/// their exact type. A listener whose owner has been destroyed is dropped.
	/// </summary>
	public class MobileEventManager<T> : Singleton<T> where T : MonoBehaviour
	{
		class Listener
		{
			public Type type;
			public Action<EventArgs> handler;
			public GameObject owner;
		}

		List<Listener> listeners = new List<Listener> ();
		Queue<EventArgs> queue = new Queue<EventArgs> ();

		public void AddListener<E> (Action<E> handler, GameObject owner) where E : EventArgs
		{
			listeners.Add (new Listener { type = typeof (E), handler = e => handler ((E)e), owner = owner });
		}

		public void RemoveListener<E> (GameObject owner) where E : EventArgs
		{
			listeners.RemoveAll (l => l.type == typeof (E) && l.owner == owner);
		}

		public void QueueEvent (EventArgs e)
		{
			queue.Enqueue (e);
		}

		void Update ()
		{
			// Events queued by the handlers wait for the next frame.
			for (int count = queue.Count; count > 0; count--) {
				var e = queue.Dequeue ();
				listeners.RemoveAll (l => l.owner == null);
				// A handler may remove listeners, its own too, while the event is delivered.
				foreach (var listener in listeners.ToArray ()) {
					if (listener.type == e.GetType () && listeners.Contains (listener)) {
						listener.handler (e);
					}
				}
			}
		}
	}
}
