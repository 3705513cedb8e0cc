using UnityEngine;
using UnityEngine.UI;

namespace Forestry
{
	[RequireComponent(typeof(AudioSource))]
	public class GUIAudioController : MonoBehaviour
	{
		public AudioClip clickClip;

		/// <summary>
		/// Each button plays the click clip when clicked.
		/// </summary>
		public void PrepareButtons (Button[] buttons)
		{
			var source = GetComponent<AudioSource> ();
			foreach (var button in buttons) {
				button.onClick.AddListener (() => {
					source.clip = clickClip;
					source.Play ();
				});
			}
		}
	}
}
