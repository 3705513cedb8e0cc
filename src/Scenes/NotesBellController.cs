/*
 * A touchable bell: each touch start queues an OnSelectColor event carrying the bell's configured
 * color, and touch end does nothing.
 */
using UnityEngine;
using Ingame;

namespace Forestry.Scenes
{
    public class NotesBellController : MonoBehaviour, ITouch2D, ITouchObject
    {
        public NotesController.Color color;

        public void OnTouchBegin(Vector2 inputPos)
        {
            Singleton<GameEventManager>.Instance.QueueEvent(new NotesController.OnSelectColor(color));
        }

        public void OnTouchEnded(Vector2 inputPos)
        {
        }

        public GameObject GetObject()
        {
            return gameObject;
        }
    }
}
