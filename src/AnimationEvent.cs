/*
 * A helper on an Animator object whose methods are called by animation events or other scripts. It
 * queues an intro-end event on the global event manager and custom events on the game event
 * manager. It can touch another object's ClickObject by name, fire random animator triggers, and
 * play scene audio. On touch begin it sets the "Tap" trigger when use_tap is on.
 */
using System;
using UnityEngine;
using Ingame;

namespace Forestry
{
	[RequireComponent(typeof(Animator))]
	public class AnimationEvent : MonoBehaviour, ITouch2D{
		void Awake(){
			animator = GetComponent<Animator> ();		
		}
		Animator animator;
		
		void SendIntroEndEvent(){
			Singleton<GlobalEventManager>.Instance.QueueEvent (new IntroEnd ());
		}
		public void SendGameCustomEvent(string arg){
			Singleton<GameEventManager>.Instance.QueueEvent (new GameCustomEvent (arg, gameObject));
		}

		public bool use_tap;
		public void ForceTouch(string objectName)
		{
			var obj = GameObject.Find(objectName);
			if (obj != null) {
				var clickObject = obj.GetComponent<ClickObject> ();
				if (clickObject != null) {
					// The zero position is enough here, since the ClickObject touch handlers never
					// read their input.
					clickObject.OnTouchBegin (Vector2.zero);
				}
			}
		}
		//"AnimationName, rndValue, playOnFinished"
		void SendRandomeAnimation(string param)
		{
			// The expected format is "TriggerName,probability,playOnFinished". For example,
			// "Blink,0.3,false" fires Blink about 30% of the time, and only while the level is not
			// complete; with "true" as the third value it fires after completion as well.
			var values = param.Split (','); 
			if (values.Length == 3) {
				if ((bool.Parse(values [2]) || !Singleton<LevelController>.Instance.levelComplete) && UnityEngine.Random.value < float.Parse (values [1])) {
					animator.SetTrigger (values [0]);
				}
			} else {
				// Without exactly three values, only the probability in the second value is
				// checked.
				if (UnityEngine.Random.value < float.Parse (values [1])) {
					animator.SetTrigger (values [0]);
				}
			}
		}

		#region ITouch2D implementation
		public void OnTouchBegin (Vector2 inputPos)
		{
			if (use_tap) {
				animator.SetTrigger ("Tap");
			}
		}
		public void OnTouchEnded (Vector2 inputPos)
		{
		}
		#endregion

		public void PlayAudio(string AudioName){
			Singleton<SceneAudioController>.Instance.PlayAudio (AudioName);
		}
		#region ITouchObject implementation
		public GameObject GetObject ()
		{
			return this.gameObject;
		}
		#endregion
	}
}
