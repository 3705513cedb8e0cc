/*
 * Event payloads that DragController queues on DragEventManager. Each carries the dragged object,
 * and the finish and collider events also carry the object reached. The types mark touch start,
 * passing the break distance, the outcome at release, and the end of the follow-up move to the
 * finish or back to the start.
 */
using UnityEngine;
using Ingame;
using System;

namespace Forestry
{
	public class DragEventBase : EventArgs{
		public GameObject dragObject;
		public GameObject target;

		public DragEventBase(GameObject dragObject, GameObject target = null){
			this.dragObject = dragObject;

			// When no target is passed, the field keeps its default of null.
			if (target != null) {
				this.target = target;
			}
		}
	}
}

namespace Forestry.DragEvent
{
	public class OnDragBegine : DragEventBase{
		public OnDragBegine(GameObject dragObject) : base (dragObject){
		}
	}

	public class OnDragBreakDistance : DragEventBase{
		public OnDragBreakDistance(GameObject dragObject) : base (dragObject){
		}
	}

	public class OnDragToFinish : DragEventBase{
		public OnDragToFinish(GameObject dragObject, GameObject target) : base (dragObject, target){
		}
	}

	/// <summary>
	/// Queued at release when the object is dropped on another collider than the dam.
	/// </summary>
	public class OnColliderUp : DragEventBase{
		public OnColliderUp(GameObject dragObject, GameObject target) : base (dragObject, target){
		}
	}

	public class OnDragToStart : DragEventBase{
		public OnDragToStart(GameObject dragObject) : base (dragObject){
		}
	}

	public class OnReversToFinish : DragEventBase{
		public OnReversToFinish(GameObject dragObject, GameObject target) : base (dragObject, target){
		}
	}

	public class OnReversToStart : DragEventBase{
		public OnReversToStart(GameObject dragObject) : base (dragObject){
		}
	}
}
