/*
 * A numbered lily that queues TapLilies with its step when touched, but only while use is true;
 * matching "step<n>open" and "step<n>close" events switch use on and off. Each frame, its animator
 * is disabled while the frog sits on this lily and enabled otherwise. Lily 2 skips this check.
 */
using System;
using UnityEngine;

using Ingame;
namespace Forestry.Scenes
{
	public class WaterLiies_LiliesController : MonoBehaviour, ITouch2D, ITouchObject
	{
		public int step;

		public bool use;

		Animator animator;

		void Start()
		{
			animator = GetComponent<Animator>();
			Singleton<GameEventManager>.Instance.AddListener<GameCustomEvent>(GameCustomEventHandler, gameObject);
		}

		void Update()
		{
			if(step == 2)
			{
				return;
			}
			
			if(step == FrogWLController.currentStep)
			{
				if(animator.enabled)
				{
					animator.enabled = false;
				}
			}
			else if(!animator.enabled)
			{
				animator.enabled = true;
			}


		}

		void GameCustomEventHandler(GameCustomEvent e)
		{
			// Example: lily 1 reacts only to "step1open" and "step1close".
			if (e.args == "step" + step + "open") {
				use = true;
			}
			if (e.args == "step" + step + "close") {
				use = false;
			}
		}
	
		public void OnTouchBegin (Vector2 inputPos)
		{
			if (use) {
				Singleton<GameEventManager>.Instance.QueueEvent (new TapLilies (step));
			}
		}
	
		public void OnTouchEnded (Vector2 inputPos)
		{

		}

		public GameObject GetObject ()
		{
			return gameObject;
		}

		public class TapLilies : EventArgs
		{
			public int step;

			public TapLilies(int number)
			{
				step = number;
			}
		}
	}
}
