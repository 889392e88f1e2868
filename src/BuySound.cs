using UnityEngine;

public class BuySound : MonoBehaviour {

	public AudioClip clip;

	void Awake () {
		// If several BuySound objects wake, the last Awake wins.
		STATIC_ATTR.BuySound = this;
	}

	public void Play_BuySound () {
		STATIC_ATTR.play_sound (GetComponent<AudioSource> (), clip);
	}
}
