using UnityEngine;

/// <summary>
/// The money counter; collected gems fly to its position.
/// </summary>
public class coin_counter : MonoBehaviour {

	public AudioClip coin_gain;

	void Awake () {
		STATIC_ATTR.money_text_position = transform.position;
	}

	public void Play_coingainsound () {
		STATIC_ATTR.play_sound (GetComponent<AudioSource> (), coin_gain);
	}
}
