/*
 * A ClickObject variant with two resting states. A touch in Base.Stay fires "Action", a touch in
 * Base.Stay2 fires "Action2", and touches in any other state are ignored.
 */
using UnityEngine;
using System;

using Ingame;

namespace Forestry
{
	[RequireComponent(typeof(Animator))]
	[AddComponentMenu("Forestry/ClickObject/ClickObjectBackAction")]
	public class ClickObjectBackAction : ClickObject
	{		
		public bool backToStay;

		protected override void Awake(){
			base.Awake ();

			// backToStay is copied into the animator only here, so changing the field after Awake
			// has no effect on the animator.
			animator.SetBool ("BackToStay", backToStay);
			animator.SetBool ("ToStay2Bool", true);		
		}

		public override void OnTouchBegin (Vector2 input)
		{
			if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base.Stay")) {
				animator.SetTrigger ("Action");
			}else if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base.Stay2")){
				animator.SetTrigger ("Action2");
			}
		}

		public override void OnTouchEnded (Vector2 input)
		{
		}
	}
}
