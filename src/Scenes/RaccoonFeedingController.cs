/*
 * Animates the raccoon while the player drags food. The first drag movement since the last reset
 * fires Reaction, or Sorrow once the raccoon is full, unless it is in its joy state. A drop at the
 * finish sets Eating, a return to start clears it, and both fire EndReaction. When the level
 * resolves, the raccoon plays Joy and is marked full.
 */
using UnityEngine;
using Ingame;
using Forestry.DragEvent;

namespace Forestry.Scenes
{
[RequireComponent(typeof(Animator))]
public class RaccoonFeedingController : MonoBehaviour {

	Animator animator;

	bool full = false;
    /// <summary>
    /// Stops the per-frame OnDrag calls from re-triggering; it is cleared by "Eated" or by a return
    /// to start outside the eat state.
    /// </summary>
    bool reaction;

	void Awake()
	{
		animator = GetComponent<Animator> ();
	}

	void Start () {
        // A static event, which is why OnDestroy unsubscribes; otherwise a destroyed raccoon would
        // still be called.
        TouchController.OnDrag += OnDragHandler;
		Singleton<DragEventManager>.Instance.AddListener<OnDragToStart>(OnDragToStartHandler, gameObject);
		Singleton<DragEventManager>.Instance.AddListener<OnReversToFinish>(OnReversToFinishHandler, gameObject);
        
        Singleton<GameEventManager>.Instance.AddListener<OnResolveLevel>(OnResolveLevelEventHandler, gameObject);
        Singleton<GameEventManager>.Instance.AddListener<GameCustomEvent>(OnGameCustomEventHandler, gameObject);

	}

    void OnDestroy()
    {
        TouchController.OnDrag -= OnDragHandler;
    }

    void OnGameCustomEventHandler(GameCustomEvent e)
    {
        if(e.args == "Eated")
        {
            reaction = false;
        }
    }

    void OnDragHandler(Vector2 input, string objName)
    {
        if (!reaction)
        {
            OnDragBegineHandler(null);
            reaction = true;
        }
    }



    void OnResolveLevelEventHandler(OnResolveLevel e)
    {
        animator.SetBool("Finaly", true);
        animator.SetTrigger("Joy");
        full = true;
    }

	void OnReversToFinishHandler(OnReversToFinish e)
	{
		animator.SetBool ("Eating",true);

		animator.SetTrigger("EndReaction");

	}

	void OnDragToStartHandler(OnDragToStart e)
	{
		animator.SetBool ("Eating",false);

		animator.SetTrigger("EndReaction");

	    if(!animator.GetCurrentAnimatorStateInfo(0).IsName("Racoon_eat"))
		{
			reaction = false;
		}

	}

    void OnDragBegineHandler(OnDragBegine e)
    {
		// Clears any EndReaction left set by an earlier drop before the new trigger is fired.
		animator.ResetTrigger("EndReaction");

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Racoon_joy"))
        {
            return;
        }

		animator.SetTrigger(full ? "Sorrow" : "Reaction");
    }
}
}
