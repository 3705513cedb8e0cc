/*
 * Gives the GameObject behind a touch target; TouchController names drags by it.
 */
using UnityEngine;

namespace Ingame
{
	public interface ITouchObject
	{
		GameObject GetObject ();
	}
}
