using UnityEngine;

/// <summary>
/// Saves the sunstones, the plates' levels and the skills' cooldowns when saveflag asks for it and on
/// quit, and restores them at start.
/// </summary>
public class plates_event_agregator : MonoBehaviour {

	public static int saveflag = 0; // 1 == needs a save
	public sunstone_plates[] plates;
	public timer_for_tapskills timers;

	void Start () {
		if (PlayerPrefs.HasKey ("sunstones"))
			STATIC_ATTR.sunstones = double.Parse (PlayerPrefs.GetString ("sunstones"), System.Globalization.CultureInfo.InvariantCulture);
		foreach (sunstone_plates plate in plates)
			plate.skill_level = PlayerPrefs.GetInt ("plate_" + plate.plate_index, plate.skill_level);
		for (int i = 0; i < timer_for_tapskills.Timer_status_for_load2.Length; i++)
			timer_for_tapskills.Timer_status_for_load2 [i] = PlayerPrefs.GetFloat ("timer_" + i, 0);
		timers.count_skills_cd_after_load ();
	}

	void Update () {
		if (saveflag == 1) save ();
	}

	void OnApplicationQuit () {
		save ();
	}

	void save () {
		PlayerPrefs.SetString ("sunstones", STATIC_ATTR.sunstones.ToString ("R", System.Globalization.CultureInfo.InvariantCulture));
		foreach (sunstone_plates plate in plates)
			PlayerPrefs.SetInt ("plate_" + plate.plate_index, plate.skill_level);
		for (int i = 0; i < timer_for_tapskills.Timer_status_for_load.Length; i++)
			PlayerPrefs.SetFloat ("timer_" + i, timer_for_tapskills.Timer_status_for_load [i]);
		PlayerPrefs.Save ();
		saveflag = 0;
	}
}
