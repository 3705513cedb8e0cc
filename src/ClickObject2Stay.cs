/*
 * A ClickObject variant that sets the animator's ToStay2Bool in Awake and fires "Action" on every
 * touch, skipping the Base.Stay check that blockRepeat adds in the base class.
 */
using UnityEngine;
using System;

using Ingame;

namespace Forestry
{
	[AddComponentMenu("Forestry/ClickObject/ClickObject2Stay")]
	[RequireComponent(typeof(Animator))]
	public class ClickObject2Stay : ClickObject
	{		
		protected override void Awake(){
			// The base Awake must run first, because it fetches the animator used on the next
			// line.
			base.Awake ();
			animator.SetBool ("ToStay2Bool", true);
		}
		public override void OnTouchBegin (Vector2 input)
		{
			animator.SetTrigger ("Action");
		}

		public override void OnTouchEnded (Vector2 input)
		{
		}
	}
}
