using UnityEngine;

public class warning_bgexit : MonoBehaviour {

	public GameObject AnotherTry;
	public GameObject NoHeartsLeft;
	Transform[] warnings;
	int init_flag = 0;
	// Use this for initialization
	void Start () {
		// Caches the child warnings so exit can hide them all.
		warnings = new Transform[gameObject.transform.childCount];
		for (int i = 0; i < warnings.Length; i++) warnings [i] = transform.GetChild (i);
		init_flag = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// While the retry or no-hearts popup is shown on every fifth level at max_level, mercenary
		// damage is turned off, but only once CURRENT_DPS is nonzero.
		if (STATIC_ATTR.level % 5 == 0 && STATIC_ATTR.max_level == STATIC_ATTR.level) { // могут быть еще сейвы из старой версии надо что б мерк не оф подрубался (но скорее всего не важно)
			if (AnotherTry.activeSelf || NoHeartsLeft.activeSelf) {
				if (pplz.CURRENT_DPS != 0) { //для начала надо проверить можно ли, чтобы не было десинка по урону
					Mercenaries.merc_damageOFF_flag = 1;
				}
			}
		}
	}

	public void exit () {
		// exit can run before Start, for example when this object began inactive, so the child
		// list is built on demand.
		if (warnings == null) Start ();
		for (int i = 0; i < warnings.Length; i++) warnings [i].gameObject.SetActive (false);
		gameObject.SetActive (false);
	}

	public void PplzDamageOnNow () {
		Mercenaries.merc_damageOFF_flag = 0;
	}
}
