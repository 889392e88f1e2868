/*
 * Each frame, this copies the incarnation value set on this component for each mercenary into a
 * static array. Other scripts index that array by mercenary number to pick sprites and animation
 * blends.
 */
using UnityEngine;

public class Mercenaries : MonoBehaviour {
	
	public int[] mercs_incarnation_changed = new int[17];
	public static int[] mercs_incarnation = new int[17];

	public static double mercs_totaldamagemltpr = 1, totaldamageONBOSSESmltpr = 1, crit_mltpr = 1;
	public static double coins_FromAllmltpr = 1, coins_FromBossesAndChestsmltpr = 1;
	public static float crit_chance = 0;
	public static int merc_damageOFF_flag = 0;

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		for(int i = 0; i < mercs_incarnation_changed.Length; i++) {
			// Only values 0 to 4 are copied. Any other value, such as 7, leaves the static entry
			// at its previous stage.
			switch(mercs_incarnation_changed[i]) {
			case 0:
				mercs_incarnation[i] = 0;
				break;
			case 1:
				mercs_incarnation[i] = 1;
				break;
			case 2:
				mercs_incarnation[i] = 2;
				break;
			case 3:
				mercs_incarnation[i] = 3;
				break;
			case 4:
				mercs_incarnation[i] = 4;
				break;
			}
		}
	}
}
