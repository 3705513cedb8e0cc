/*
 * An object TouchController finds under the pointer; it gets the press, and the release unless it
 * is draggable.
 */
using UnityEngine;

namespace Ingame
{
	public interface ITouch2D : ITouchObject
	{
		void OnTouchBegin (Vector2 inputPos);

		void OnTouchEnded (Vector2 inputPos);
	}
}
