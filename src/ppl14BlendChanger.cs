using UnityEngine;

public class ppl14BlendChanger : MonoBehaviour {

	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Soldier 13 switches to the second blend from stage 3 upward.
		if (Mercenaries.mercs_incarnation [13] >= 3) {
			anim.SetFloat ("Blend", 1.0f);
		} else {
			anim.SetFloat ("Blend", 0.0f);
		}
	}
}
