/*
 * Mirrors always_continue_flag on a checkbox image every frame, starting in Start so the first
 * frame is right; alwaycontinue_change sets 0 to 1 and any other value to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class warning_alwayscontinue : MonoBehaviour {

	public Sprite checked_, uncheked_;
	public Image checkboxek;

	void Start () {
		check_and_change (); // для попадания лучшего загруэки
	}
	
	// Update is called once per frame
	void Update () {
		check_and_change ();
	}

	void check_and_change () {
		if (STATIC_ATTR.always_continue_flag == 1 && checkboxek.sprite != checked_) checkboxek.sprite = checked_;
		else if (STATIC_ATTR.always_continue_flag == 0 && checkboxek.sprite != uncheked_) checkboxek.sprite = uncheked_;
	}

	public void alwaycontinue_change () {
		if (STATIC_ATTR.always_continue_flag == 0) {
			STATIC_ATTR.always_continue_flag = 1;
		} else {
			STATIC_ATTR.always_continue_flag = 0;
		}
	}
}
