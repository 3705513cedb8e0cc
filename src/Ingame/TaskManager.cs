using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ingame
{
	/// <summary>
	/// Runs delayed actions; it lives on across scene loads.
	/// </summary>
	public class TaskManager : Singleton<TaskManager>
	{
		List<Task> tasks = new List<Task> ();

		void Awake ()
		{
			DontDestroyOnLoad (gameObject);
		}

		/// <summary>
		/// With repeat the action runs again every delay.
		/// </summary>
		public Task AddTask (float delay, Action<Task> action, bool repeat = false)
		{
			var task = new Task { delay = delay, action = action, repeat = repeat, time = Time.time + delay };
			tasks.Add (task);
			return task;
		}

		void Update ()
		{
			foreach (var task in tasks.ToArray ()) {
				if (Time.time >= task.time) {
					if (task.repeat) {
						task.time += task.delay;
					} else {
						tasks.Remove (task);
					}
					task.action (task);
				}
			}
		}
	}
}
