/*
 * A touch target that fires the Animator's "Action" trigger on touch begin. With blockRepeat set,
 * the trigger fires only while layer 0 is in the Base.Stay state, so touches during a running
 * action are dropped. Subclasses override Awake and OnTouchBegin to change this.
 */
using UnityEngine;
using System;

using Ingame;

namespace Forestry
{
	[AddComponentMenu("Forestry/ClickObject/ClickObject")]
	[RequireComponent(typeof(Animator))]
	public class ClickObject : MonoBehaviour, ITouch2D
	{
		public bool blockRepeat;

		protected Animator animator;

		protected virtual void Awake(){
			animator = GetComponent<Animator> ();
		}

		public virtual void OnTouchBegin (Vector2 input)
		{
			if (blockRepeat) {
				if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base.Stay")) {
					animator.SetTrigger ("Action");
				}
			} else {
				animator.SetTrigger ("Action");
			}
		}

		public virtual void OnTouchEnded (Vector2 input)
		{
		}

		#region ITouchObject implementation
		public GameObject GetObject ()
		{
			return this.gameObject;
		}
		#endregion
	}
}
