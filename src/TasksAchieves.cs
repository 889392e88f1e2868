using UnityEngine;

public class TasksAchieves : MonoBehaviour {

	public AudioClip clip;

	void Awake () {
		// If several TasksAchieves objects wake, the last Awake wins.
		STATIC_ATTR.TasksAchieves = this;
	}

	public void Play_TaskCompleteSound () {
		STATIC_ATTR.play_sound (GetComponent<AudioSource> (), clip);
	}
}
