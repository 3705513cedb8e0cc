/*
 * Plays the nightingale's reactions to the notes game. A correct note fires Correct and a wrong
 * note fires Sorrow. When the level resolves, the nightingale waits 1.5 seconds, then sets Final
 * and fires Joy.
 */
using UnityEngine;
using System.Collections;
using Ingame;

namespace Forestry.Scenes
{
	[RequireComponent(typeof(Animator))]
	public class NoteNightingaleController : MonoBehaviour {
		Animator animator;

		void Awake()
		{
			animator = this.GetComponent<Animator>();
		}

		void Start () {
			Singleton<GameEventManager>.Instance.AddListener<OnResolveLevel> (OnResolveEventHandler, gameObject);

            Singleton<GameEventManager>.Instance.AddListener<NotesController.OnSelectCorrectNote>(OnSelectCorrectNoteHandler, gameObject);

            Singleton<GameEventManager>.Instance.AddListener<NotesController.OnSelectIncorrectNote>(OnSelectIncorrectNoteHanler, gameObject);
		}

		void OnResolveEventHandler(OnResolveLevel e)
		{
			StartCoroutine (DelayToJoy ());
		}

        void OnSelectCorrectNoteHandler(NotesController.OnSelectCorrectNote e)
        {
            animator.SetTrigger("Correct");
        }

        void OnSelectIncorrectNoteHanler(NotesController.OnSelectIncorrectNote e)
        {
            animator.SetTrigger("Sorrow");
        }

		/// <summary>
		/// Runs as a coroutine, so the wait does not hold up the event manager's dispatch.
		/// </summary>
		IEnumerator DelayToJoy()
		{
			yield return new WaitForSeconds(1.5f);
			animator.SetBool ("Final",true);
			animator.SetTrigger ("Joy");
		}
	}
}
