using UnityEngine;

public class pplz : MonoBehaviour {

	public static double CURRENT_DPS = 0; // the soldiers' damage per second
}
