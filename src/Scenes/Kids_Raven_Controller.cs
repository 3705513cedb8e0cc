/*
 * Opens the raven's beak whenever a drag begins and, until the raven is full, turns on damCollider
 * as the drop target. A drop on that collider makes the raven swallow, and the second swallow sets
 * FullBool and reports completion. A drop anywhere else closes the beak. After every finished
 * drop, the dragged object loses its collider and fades out.
 */
using Forestry.DragEvent;
using Ingame;
using UnityEngine;

namespace Forestry.Scenes
{
    [RequireComponent(typeof(Animator))]
    public class Kids_Raven_Controller : MonoBehaviour
    {
        public GameObject damCollider;
      
        Animator animator;

        int eatCount = 0;
        bool full;

        void Awake()
		{
			animator = this.GetComponent<Animator>();
		}

		void Start()
		{
            damCollider.SetActive(false);

			Singleton<DragEventManager>.Instance.AddListener<OnDragBegine>(OnDragBeginHandler, gameObject);
			Singleton<DragEventManager>.Instance.AddListener<OnDragToStart>(OnDragToStartHandler, gameObject);
			Singleton<DragEventManager>.Instance.AddListener<OnReversToFinish>(OnReversToFinishHandler, gameObject);
		}

		void OnDragBeginHandler(OnDragBegine e)
		{
            if (!full)
            {
                damCollider.SetActive(true);
            }
			animator.SetTrigger("Open");
		}

		void OnDragToStartHandler(OnDragToStart e)
		{
            damCollider.SetActive(false);
			animator.SetTrigger("Close");
		}

		void OnReversToFinishHandler(OnReversToFinish e)
		{
            if(e.target == damCollider)
            {
                damCollider.SetActive(false);
                animator.SetTrigger("Swallow");

                eatCount++;
                // The check is for exactly 2, so a third swallow reports nothing more.
                if (eatCount == 2)
                {
                    animator.SetBool("FullBool", true);
                    Singleton<LevelController>.Instance.IncrimentComplete();
                    full = true;
                }
            }
			else
			{
                // The argument is null, which is harmless because the handler never reads it.
                OnDragToStartHandler(null);
			}

            // This runs for both branches, so a missed drop is also removed: its alpha is tweened
            // to 0 over 0.3 s.
            e.dragObject.GetComponent<Collider2D>().enabled = false;
            iTween.ColorTo(e.dragObject, iTween.Hash("a", 0, "time", 0.3f));
		}
    }
}
