using UnityEngine;

namespace Forestry
{
	public class HelpPanelController : MonoBehaviour
	{
		/// <summary>
		/// Shows a copy of the content under the panel.
		/// </summary>
		public void AddContent (GameObject content)
		{
			Instantiate (content).transform.SetParent (transform, false);
		}
	}
}
