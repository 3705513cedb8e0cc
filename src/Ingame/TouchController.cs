using System;
using System.Linq;
using UnityEngine;

namespace Ingame
{
	/// <summary>
	/// A scene's input: hands a press, a drag and a release under the pointer to the touched
	/// ITouch2D or IDrag2D.
	/// </summary>
	public class TouchController : MonoBehaviour
	{
		/// <summary>
		/// Raised on every frame of a drag, with the position and the dragged object's name.
		/// </summary>
		public static event Action<Vector2, string> OnDrag;

		ITouch2D touched;

		void Update ()
		{
			Vector2 position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			var drag = touched as IDrag2D;
			if (Input.GetMouseButtonDown (0)) {
				touched = Physics2D.OverlapPointAll (position, ~0).Select (c => c.GetComponent<ITouch2D> ()).FirstOrDefault (t => t != null);
				if (touched != null) {
					touched.OnTouchBegin (position);
				}
			} else if (Input.GetMouseButton (0) && drag != null) {
				drag.OnDrag (position);
				if (OnDrag != null) {
					OnDrag (position, drag.GetObject ().name);
				}
			} else if (Input.GetMouseButtonUp (0) && touched != null) {
				if (drag != null) {
					drag.OnDragEnded (position);
				} else {
					touched.OnTouchEnded (position);
				}
				touched = null;
			}
		}
	}
}
