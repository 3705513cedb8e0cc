/*
 * Maps drag events to raccoon animator triggers: Reaction on drag begin, Sorrow on a return to
 * start or OnColliderUp, and Correct on a finish drop. A finish drop also reports one completion.
 * Nothing checks which object was dragged, so each drop at a finish counts. When the level
 * resolves, the raccoon sets Finaly and plays Joy.
 */
using UnityEngine;

using Ingame;
using Forestry.DragEvent;

namespace Forestry.Scenes
{
public class RacoonRiverController : MonoBehaviour {

    Animator animator;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	void Start () {
		Singleton<DragEventManager>.Instance.AddListener<OnDragBegine>(OnDragBegineHandler, gameObject);
		Singleton<DragEventManager>.Instance.AddListener<OnDragToStart>(OnDragToStartHandler, gameObject);
		Singleton<DragEventManager>.Instance.AddListener<OnReversToFinish>(OnReversToFinishHandler, gameObject);
		Singleton<DragEventManager>.Instance.AddListener<OnColliderUp> (OnColliderUpHandler, gameObject);

        Singleton<GameEventManager>.Instance.AddListener<OnResolveLevel>(OnResolveLevelEventHandler, gameObject);
	}

	void OnDragToStartHandler(OnDragToStart e)
	{
        animator.SetTrigger("Sorrow");
	}

    void OnResolveLevelEventHandler(OnResolveLevel e)
    {
        animator.SetBool("Finaly", true);
        animator.SetTrigger("Joy");
    }

	void OnDragBegineHandler(OnDragBegine e)
	{
		animator.SetTrigger("Reaction");
	}

	void OnColliderUpHandler(OnColliderUp e)
	{
		animator.SetTrigger("Sorrow");
	}

	void OnReversToFinishHandler(OnReversToFinish e)
	{
		animator.SetTrigger("Correct");
        Singleton<LevelController>.Instance.IncrimentComplete();
	}
}
}
