/*
 * Hides its own GameObject when deactive is called.
 */
using UnityEngine;

public class timetravel_anim_renew : MonoBehaviour {

	public void deactive () {
		gameObject.SetActive (false);
	}
}
