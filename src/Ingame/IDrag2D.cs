/*
 * A touch target that TouchController drags each held frame; on release it gets OnDragEnded
 * instead of OnTouchEnded.
 */
using UnityEngine;

namespace Ingame
{
	public interface IDrag2D : ITouch2D
	{
		void OnDrag (Vector2 inputPos);

		void OnDragEnded (Vector2 inputPos);
	}
}
