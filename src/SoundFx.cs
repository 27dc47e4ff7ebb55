using UnityEngine;

/// <summary>
/// One sound effect: plays its clip on the AudioSource beside it unless sounds are muted.
/// </summary>
public class SoundFx : MonoBehaviour {
	public AudioClip clip;

	public void play() {
		if (RPlayer.obj.ismutesound)
			return;
		AudioSource source = GetComponent<AudioSource>();
		source.clip = clip;
		source.Play();
	}
}
