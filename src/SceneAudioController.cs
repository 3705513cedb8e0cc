using System.Collections.Generic;
using UnityEngine;

namespace Forestry
{
	/// <summary>
	/// Plays the scene's clips by name, as its clips' events ask.
	/// </summary>
	[RequireComponent(typeof(AudioSource))]
	public class SceneAudioController : MonoBehaviour
	{
		public List<AudioClip> clips = new List<AudioClip> ();

		public void PlayAudio (string name)
		{
			var source = GetComponent<AudioSource> ();
			source.clip = clips.Find (clip => clip.name == name);
			source.Play ();
		}
	}
}
