using UnityEngine;

public class SoundButtons : MonoBehaviour {

	public AudioClip clip;

	void Awake () {
		// If several SoundButtons objects wake, the last Awake wins.
		STATIC_ATTR.SoundButtons = this;
	}

	public void play_AnyButtonClick () {
		STATIC_ATTR.play_sound (GetComponent<AudioSource> (), clip);
	}
}
