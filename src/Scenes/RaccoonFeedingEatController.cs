/*
 * Sits on a food item. When this item itself is dropped on a target, it reparents under that
 * target and listens for the next custom event. That first event removes the listener again; if it
 * is "Eated", the food fades out over 0.3 s and a completion is reported.
 */
using UnityEngine;
using Ingame;
using Forestry.DragEvent;

namespace Forestry.Scenes
{
public class RaccoonFeedingEatController : MonoBehaviour 
{
    void Start () 
    {
        Singleton<DragEventManager>.Instance.AddListener<OnReversToFinish>(OnReversToFinishHandler, gameObject);
    }

    void OnReversToFinishHandler(OnReversToFinish e)
    {
        if(e.dragObject != gameObject)    
            return;

        transform.SetParent(e.target.transform);

        Singleton<GameEventManager>.Instance.AddListener<GameCustomEvent>(OnGameCustomEventHandler, gameObject);
    }

    void OnGameCustomEventHandler(GameCustomEvent e)
    {
        // Only the first event counts, even when it is something other than "Eated".
        Singleton<GameEventManager>.Instance.RemoveListener<GameCustomEvent>(gameObject);
        if(e.args == "Eated")
        {
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.3f));
            Singleton<LevelController>.Instance.IncrimentComplete();
        }
    }

}
}
