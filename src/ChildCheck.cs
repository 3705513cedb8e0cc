using UnityEngine;
using UnityEngine.UI;

namespace Forestry
{
	/// <summary>
	/// A grown-up's gate: it asks a small sum; the right answer runs del, and any answer closes it.
	/// </summary>
	public class ChildCheck : MonoBehaviour
	{
		public Text question;
		public GuiManager.GuiManagerDelegate del;

		int answer;

		void OnEnable ()
		{
			int a = 1 + (int)(Random.value * 9);
			int b = 1 + (int)(Random.value * 9);
			answer = a + b;
			question.text = a + " + " + b;
		}

		/// <summary>
		/// Called by the answer buttons with their number.
		/// </summary>
		public void Answer (int value)
		{
			if (value == answer && del != null) {
				del ();
			}
			Destroy (gameObject);
		}
	}
}
