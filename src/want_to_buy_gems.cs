/*
 * Closes a gem-purchase prompt. When the level is a multiple of 5 and equals max_level, both
 * buttons first step back one level and set merc_damageOFF_flag to 0. BuyGems also opens the gem
 * shop through its menu button if it is hidden, and moves the premium plate list to y 14.
 */
using UnityEngine;

public class want_to_buy_gems : MonoBehaviour {

	public GameObject gemshop_gameobject;
	public ButtonMenuNavigation gemshop_active_button;
	public RectTransform ContentPremPlates;
	public spawner spwnr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Xit() {
		if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level) {
			spwnr.prev_level_DO(1);
			Mercenaries.merc_damageOFF_flag = 0;
		}
		gameObject.SetActive (false);
	}

	public void BuyGems () {
		if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.level == STATIC_ATTR.max_level) {
			spwnr.prev_level_DO(1);
			Mercenaries.merc_damageOFF_flag = 0;
		}
		if (!gemshop_gameobject.activeInHierarchy) {
			gemshop_active_button.menu_button_press ();
		}
		ContentPremPlates.position = new Vector2(ContentPremPlates.position.x, 14);
		gameObject.SetActive (false);
	}
}
