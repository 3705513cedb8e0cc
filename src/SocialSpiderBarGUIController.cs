using UnityEngine;

namespace Forestry
{
	/// <summary>
	/// Its children are the spider icons; one is shown for each spider found.
	/// </summary>
	public class SocialSpiderBarGUIController : MonoBehaviour
	{
		public void Prepare (int count)
		{
			int shown = 0;
			foreach (Transform icon in transform) {
				icon.gameObject.SetActive (shown++ < count);
			}
		}
	}
}
