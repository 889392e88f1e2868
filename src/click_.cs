/*
 * On each left mouse press whose world-space point lies above y = -1.775, this fires the
 * Animator's "kick" trigger.
 */
using UnityEngine;

public class click_ : MonoBehaviour {
	
	Animator anim;

	Vector3 temp_coord;
	
	void Start (){
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			
			temp_coord = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if (temp_coord.y > -1.775f) {
				anim.SetTrigger ("kick");
			}
		}
	}
}
