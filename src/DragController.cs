/*
 * A draggable sprite. On touch it grows by scaleSelect, sorts to the "Top" layer and follows the
 * pointer. On release it looks for colliders on the DragCollider layer under the pointer. If the
 * dam collider is among them, it heads for endPos; otherwise it heads back to where it was in
 * Awake. Update carries out that move and, when it ends, queues a finish or start event. Each
 * stage queues an event on DragEventManager.
 */
using UnityEngine;
using Ingame;

namespace Forestry
{
	[RequireComponent(typeof(SpriteRenderSorting))]
	public class DragController : MonoBehaviour, IDrag2D{
		public UnityEngine.Transform endPos;

		public bool overloadEndPos;

		public string overrideDameColliderName;

		[HideInInspector]
		public Vector3 target;
		Vector3 startPos;
		Quaternion targetRot;

		public float scaleSelect = 0.2f;
		public float speed = 40.0f;
		public float speedRotation = 20.0f;

		public float breakDist = 1.0f;

		/// <summary>
		/// Clears the move state so that a re-enabled object does not resume a return move or reuse
		/// an old finish result.
		/// </summary>
		void OnEnable(){
			revers = false;
			end = false;
		}

		SpriteRenderSorting sort;

		void Awake(){
			sort = GetComponent<SpriteRenderSorting> ();
			tr = this.transform;
			// The home position is captured once. It serves both as the return target and as the
			// origin for breakDist.
			startPos = this.transform.position;
		}

		void Update(){
			if (revers) {
				var dir = (target - tr.position).normalized;
				var d = dir * speed * Time.deltaTime;
				tr.Translate (d, Space.World);
				tr.rotation = Quaternion.Slerp (tr.rotation, targetRot, Time.deltaTime * speedRotation);
				// Snaps to the target once it is within one frame's step. For example, at speed 40
				// and a 0.02 s frame the step is 0.8 units, which keeps the object from
				// overshooting back and forth.
				if (Vector3.Distance (target, tr.position) < speed * Time.deltaTime) {
					tr.position = target;
				}
				// Only the z Euler angle is compared. The move ends once the position has snapped
				// and the angle gap is under 0.1 degrees.
				var angle = Mathf.Abs(tr.rotation.eulerAngles.z - targetRot.eulerAngles.z);

				if (Vector3.Distance (target, tr.position) < speed * Time.deltaTime && angle < 0.1f) {
					revers = false;
					if (end) {
						Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnReversToFinish (gameObject, endPos.gameObject));
					} else {
						Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnReversToStart (gameObject));
					}
				}
			}
		}

		#region IDrag2D implementation

		Vector2 offset;

		public void OnTouchBegin (Vector2 input)
		{
			// Keeps the grab point under the pointer, so the object does not jump its centre to
			// the touch.
			offset = tr.position - (Vector3)input;
			tr.localScale += new Vector3 (scaleSelect, scaleSelect, scaleSelect);
			sort.SortToLayer ("Top");
			Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnDragBegine (gameObject));
		}

		public void OnTouchEnded (Vector2 input)
		{
		}

		public void OnDrag (Vector2 input_pos)
		{
			tr.position = input_pos + offset;
			var dist = Vector3.Distance (tr.position, startPos);
			// This event is queued on every drag frame while the object is beyond breakDist, not
			// just once.
			if (dist > breakDist) {
				Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnDragBreakDistance (gameObject));
			}
		}

		bool end, revers;

		Transform tr;

		public void OnDragEnded (Vector2 input)
		{			
			sort.SortDefault ();

			tr.localScale -= new Vector3 (scaleSelect, scaleSelect, scaleSelect);
		
			// The drop test uses the release point of the pointer, not the object's position.
			var cols = Physics2D.OverlapPointAll (input, LayerMask.GetMask ("DragCollider"));
			if (cols != null) {
				bool colliderUpQueued = false;
				for (int i = 0; i < cols.Length; i++) {
					if (cols [i] != GetComponent<Collider2D>()) {
						// A dam match sets end and stops the scan. Only the first other collider
						// seen before it gets an OnColliderUp event.
						if (cols [i].gameObject.name == GetDamColliderName()) {
							end = true;
							if (overloadEndPos) {
								endPos = cols [i].transform;
							}
							break;
						} else {
							if (!colliderUpQueued) {
								colliderUpQueued = true;
								Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnColliderUp (gameObject, cols [i].gameObject));
							}
						}
					}
				}
			} else {
				end = false;
			}

			if (end) {
				target = endPos.position;
				targetRot = endPos.rotation;

				// Disabling the collider takes the finished object out of later collider hit
				// tests.
				GetComponent<Collider2D> ().enabled = false;
				Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnDragToFinish (gameObject, endPos.gameObject));


				var render = endPos.GetComponent<SpriteRenderer> ();

				if (render != null) {
					// Takes on the target sprite's sorting layer and order, so the object draws at
					// the same depth as the target.
					sort.SortToLayerAndOrder (render.sortingLayerName, render.sortingOrder);
				}
			} else {
				target = startPos;
				// On a return, the current rotation is kept as the target, so only the position
				// animates.
				targetRot = tr.rotation;
				Singleton<DragEventManager>.Instance.QueueEvent (new Forestry.DragEvent.OnDragToStart (gameObject));
			}
			// revers is set last, after target and targetRot, so the next Update starts the move
			// with both in place.
			revers = true;
		}

		string GetDamColliderName(){
			// Falls back to "DamCollider" when no override name is set.
			return string.IsNullOrEmpty (overrideDameColliderName) ? "DamCollider" : overrideDameColliderName;
		}

		public GameObject GetObject (){
			return this.gameObject;
		}

		#endregion
	}
}
