/*
 * Formats the message with its arguments and writes it to Unity's log.
 */
using UnityEngine;

namespace Ingame
{
	public static class Console
	{
		public static void Log (string format, params object[] args)
		{
			Debug.Log (string.Format (format, args));
		}
	}
}
