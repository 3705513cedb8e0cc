using System.Collections.Generic;
using UnityEngine;

namespace Forestry
{
	/// <summary>
	/// Plays the narrations, each clip named by its id, while the narrator is enabled.
	/// </summary>
	[RequireComponent(typeof(AudioSource))]
	public class NarratorManager : MonoBehaviour
	{
		public bool enableNarator = true;
		public List<AudioClip> narrations = new List<AudioClip> ();

		static AudioSource narration;

		public static bool isPlaying {
			get { return narration != null && narration.isPlaying; }
		}

		public void PlayNarratorWithId (string id)
		{
			if (enableNarator) {
				narration = GetComponent<AudioSource> ();
				narration.clip = narrations.Find (clip => clip.name == id);
				narration.Play ();
			}
		}
	}
}
