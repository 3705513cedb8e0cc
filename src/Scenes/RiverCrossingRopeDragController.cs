/*
 * Controls the rope piece. When the rope's own drag starts while the level's completion count is
 * below 12, the dam collider is disabled; any other drag start enables it again. When the rope is
 * dropped at its finish, every child renderer of ropeInBridge is shown.
 */
using UnityEngine;
using Ingame;
using Forestry.DragEvent;

namespace Forestry.Scenes
{
public class RiverCrossingRopeDragController : MonoBehaviour {

	public GameObject ropeInBridge;

	public GameObject damCollider;

	void Start () {
		Singleton<DragEventManager>.Instance.AddListener<OnReversToFinish>(OnReverseToFinishHandler, gameObject);
        Singleton<DragEventManager>.Instance.AddListener<OnDragBegine>(OnDragBegineHandler, gameObject);
	}

    void OnDragBegineHandler(OnDragBegine e)
    {
        // Example: once _complete reaches 12, even the rope's own drag leaves the collider
        // enabled.
        if(e.dragObject == gameObject && Singleton<LevelController>.Instance._complete < 12)
        {
            damCollider.GetComponent<Collider2D>().enabled = false;
        }
        else
        {
            damCollider.GetComponent<Collider2D>().enabled = true;
        }
    }

	void OnReverseToFinishHandler(OnReversToFinish e)
	{
		if(e.dragObject == gameObject)
		{
			foreach(Transform t in ropeInBridge.transform)
			{
				t.GetComponent<Renderer>().enabled = true;
			}
		}
	}
}
}
