using UnityEngine;

/// <summary>
/// Plays the game's short sounds by name through the AudioSource on the "AudioPlayer" object.
/// </summary>
public class AudioPlayer : MonoBehaviour
{
	public AudioClip[] clips;

	public void playSound (string name)
	{
		foreach (AudioClip clip in this.clips) {
			if (clip.name == name) {
				base.audio.clip = clip;
				base.audio.Play ();
			}
		}
	}
}
