using System;
using UnityEngine;

namespace Ingame
{
	/// <summary>
	/// An action that TaskManager runs once its delay has passed on the game clock.
	/// </summary>
	public class Task
	{
		public float delay;
		public Action<Task> action;
		public bool repeat;
		public float time;
	}
}
