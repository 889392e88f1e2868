/*
 * Runs the cooldown cycle of ten tap skills, one circle_line_test per index. TimersCurrent holds
 * the seconds left in the current phase. When that reaches 0, Update moves the status one step,
 * recolours the ring and toggles particles: READY becomes USE for the duration, USE becomes CD,
 * and CD returns to NOT_USE. Each frame it also writes the cooldown to persist into
 * Timer_status_for_load, and count_skills_cd_after_load restores saved cooldowns. Sunstone levels
 * lengthen durations and shorten cooldowns.
 */
using UnityEngine;

public class timer_for_tapskills : MonoBehaviour
{
	//Timers = 0 == rain of blades, 1 == vorpal sword, 2 == smash, 3 == call to arms, 4 == wrath of the sky, 5 == cash magnet, 6 == time travel, 7 == fury, 8 == banner of light, 9 == rain of gold

	public static int[] Timers_duration = new int[10];
	/// <summary>
	/// Cooldown lengths in seconds; count_timetravel_cd recomputes entry 6 from the time travel
	/// level.
	/// </summary>
	public static int[] Timers_cd_duration = new int[10];
	public static float[] TimersCurrent = new float[10]; //текущие значения кд, ноль == доступно применение
	/// <summary>
	/// Cooldown seconds to save for each skill, rewritten by Update every frame.
	/// </summary>
	public static float[] Timer_status_for_load = new float[10];
	/// <summary>
	/// Saved cooldown seconds; any nonzero entry restarts that skill in CD.
	/// </summary>
	public static float[] Timer_status_for_load2 = new float[10];
	public circle_line_test[] Timers;
	public GameObject[] skills_particles;

	public static int TimeTravel_ACTIVATED = 0;

	public int[] active_skill_flag = new int[10];
	private int[] activate_skill_animation_flags = new int[10]; /* Если значение == 0, то выключить вых. партиклы.
													Если == 2, то партиклы уже вкл. */
	
	
	// Use this for initialization: in Awake, as the plates read these in their Start
	void Awake ()
	{
		Timers_duration [0] = 30;
		Timers_duration [1] = 30;
		Timers_duration [2] = 30;
		Timers_duration [3] = 30;
		Timers_duration [4] = 1;
		Timers_duration [5] = 60;
		Timers_duration [6] = 1;
		Timers_duration [7] = 30;
		Timers_duration [8] = 30;
		Timers_duration [9] = 30;
		
		Timers_cd_duration [0] = 1800;
		Timers_cd_duration [1] = 600;
		Timers_cd_duration [2] = 1200;
		Timers_cd_duration [3] = 1800;
		Timers_cd_duration [4] = 600;
		Timers_cd_duration [5] = 600;
		Timers_cd_duration [6] = 10000;
		Timers_cd_duration [7] = 1000; //fury
		Timers_cd_duration [8] = 1000; //banner
		Timers_cd_duration [9] = 1800; //rain of gold
	}

	// Update is called once per frame
	void Update ()
	{
		// Timers shares its indexes with skills_particles and the size-10 static arrays, so it
		// must not hold more than 10 entries.
		for (int i = 0; i < Timers.Length; i++) {
			if (Timers [i].lineRenderer != null) { // for android version
				if (TimersCurrent [i] > 0) {

					// A tap_cooldown timer only ticks down by itself while READY or USE; in its
					// other states each click above y -1.775 removes one second.
					if (!Timers [i].tap_cooldown || (Timers [i].tap_cooldown && (Timers [i].timer_status == (int)circle_line_test.Timerss.READY || Timers [i].timer_status == (int)circle_line_test.Timerss.USE))) {
						TimersCurrent [i] -= Time.deltaTime;

					} else if (Input.GetMouseButtonDown (0)) { // если доступен, то долой время кликом!
						Vector3 check_cursor = Camera.main.ScreenToWorldPoint(Input.mousePosition); // курсор или тап
						if(check_cursor.y > -1.775f) {
							if(check_cursor.y > 7.25f && check_cursor.x > 1900 * -0.001f && check_cursor.x< 1900 * 0.001f) {
								// continue skips only this timer; the timers after i still update.
								continue; // защита, где по ту сторону тайм трэвел/кольца которых не видно в игре для сохр. позитивного эффекта
							}
							TimersCurrent [i] -= 1;
						}
					}

				} else if (TimersCurrent [i] <= 0) {
					// Each pass moves a timer by at most one state, so a full cycle spans several
					// frames.
					switch (Timers [i].timer_status) {
						case (int)circle_line_test.Timerss.NOT_USE: //0
							Timers [i].lineRenderer.SetColors (Timers [i].color_fullcharged, Timers [i].color_fullcharged);
							break;
						case (int)circle_line_test.Timerss.READY: //1
							activate_skill_animation_flags[i] = 1;
							// Example: rain of blades at sunstone duration level 5 runs 30 + 5 =
							// 35 seconds.
							TimersCurrent [i] = Timers_duration [i] +  skill_duration_bonus_time(i); 
							Timers [i].timer_status = (int)circle_line_test.Timerss.USE;
							Timers [i].lineRenderer.SetColors (Timers [i].color_use, Timers [i].color_use);
							break;
						case (int)circle_line_test.Timerss.USE: //2
							activate_skill_animation_flags[i] = 0;
							Timers [i].cooldown = true;
							// Example: vorpal sword at sunstone cooldown level 60 cools for 600 -
							// 60 = 540 seconds.
							TimersCurrent [i] = Timers_cd_duration [i] - skill_cd_bonus_time(i);
							Timers [i].timer_status = (int)circle_line_test.Timerss.CD;
							Timers [i].lineRenderer.SetColors (Timers [i].color_cd, Timers [i].color_cd);
							break;
						case (int)circle_line_test.Timerss.CD: //3
							Timers [i].cooldown = false;
							Timers [i].timer_status = (int)circle_line_test.Timerss.NOT_USE;
							break;
						}
				}

				// Flag 2 marks particles already on, so they are not re-enabled each frame; the
				// USE-to-CD step sets 0, which turns them off.
				if (!skills_particles[i].activeInHierarchy && activate_skill_animation_flags[i] == 1) {
					skills_particles[i].SetActive(true);
					activate_skill_animation_flags [i] = 2;
				} else if (skills_particles[i].activeInHierarchy && activate_skill_animation_flags [i] == 0) {
					skills_particles[i].SetActive(false);
				}


				// A NOT_USE timer keeps no leftover time, which clears negative remainders left by
				// clicks.
				if (Timers [i].timer_status == (int)circle_line_test.Timerss.NOT_USE && TimersCurrent [i] != 0) {
					TimersCurrent [i] = 0;
				}

			}
		}


		for (int i = 0; i < Timers.Length; i++) {
			// A skill in USE is saved with its full cooldown, so after a reload its cooldown
			// starts from the beginning.
			if (Timers[i].timer_status == (int)circle_line_test.Timerss.USE)
				Timer_status_for_load [i] = Timers_cd_duration [i] - skill_cd_bonus_time(i);
			else if (Timers[i].timer_status == (int)circle_line_test.Timerss.CD)
				Timer_status_for_load [i] = TimersCurrent [i];
			else
				Timer_status_for_load[i] = 0;
		}
	}


	public void count_skills_cd_after_load () {
		for (int i = 0; i < Timers.Length; i++) {
			Timers [i].awake_now ();
			// Restored skills skip USE and go straight into CD with the saved remainder.
			if (Timer_status_for_load2 [i] != 0) {
				activate_skill_animation_flags[i] = 0;
				Timers [i].cooldown = true;
				TimersCurrent [i] = Timer_status_for_load2 [i];
				Timers [i].timer_status = (int)circle_line_test.Timerss.CD;
				Timers [i].lineRenderer.SetColors (Timers [i].color_cd, Timers [i].color_cd);
			}
		}
	}

	public void i_said_stop_growth_timer () {
		Timers [6].stop_growth_timer ();
	}

	public void zeroing_current_timer (int i) {
		TimersCurrent [i] = 0;
	}

	public static void count_timetravel_cd () { // сделано в копию в круге таймтрэвла!
		//magick & fix for frozen value
		if (STATIC_ATTR.timetravel_level <= 100) {
			// Example: level 1 gives 10000, and level 100 gives 8020.
			Timers_cd_duration [6] = (10000 - (STATIC_ATTR.timetravel_level - 1) * 20);
		} else if (STATIC_ATTR.timetravel_level <= 1000) {
			// Example: level 101 gives 7993, and level 1000 gives 1700.
			Timers_cd_duration [6] = (10000 - (STATIC_ATTR.timetravel_level - 100) * 7) - 2000;
		} else {
			// Example: level 2000 gives 292 + 950 = 1242, and the value keeps falling as the level
			// rises.
			Timers_cd_duration [6] = (int)(482313 / (STATIC_ATTR.timetravel_level - 353.6)) + 950;
		}
		// Clamps the time left so a shortened cooldown leaves no more than its new length.
		if (TimersCurrent [6] > Timers_cd_duration [6]) TimersCurrent [6] = Timers_cd_duration [6];
	}

	public void zero_hour (){
		for (int i = 0; i < TimersCurrent.Length; i++) {
			// CD with 0 seconds left makes the next Update return each skill to NOT_USE; this loop
			// covers all 10 slots, so Timers needs 10 entries.
			Timers[i].timer_status = (int)circle_line_test.Timerss.CD;
			activate_skill_animation_flags[i] = 0;
			TimersCurrent[i] = 0;
		}
	}

	public bool check_skill_need_for_cd() {
		for (int i = 0; i < TimersCurrent.Length; i++) {
			// Leftovers of one second or less are ignored.
			if (TimersCurrent[i] > 1) return true;
		}
		return false;
	}

	/// <summary>
	/// The sunstone level is added as seconds of duration; skills 4 and 6 have no case and return
	/// 0.
	/// </summary>
	public static int skill_duration_bonus_time(int i) {
		/* Sunstone upgraded duration time */
		int summary_bonus_time = 0;
		switch (i) {
		case 0: //rain blades
			summary_bonus_time = STATIC_ATTR.sunstone_duration_rainOfBlades_level;
			break;
		case 1: //vorpal
			summary_bonus_time = STATIC_ATTR.sunstone_duration_vorpalsword_level;
			break;
		case 2: //smash
			summary_bonus_time = STATIC_ATTR.sunstone_duration_smash_level;
			break;
		case 3: //call2arms
			summary_bonus_time = STATIC_ATTR.sunstone_duration_call2arms_level;
			break;
		case 5: //cash
			summary_bonus_time = STATIC_ATTR.sunstone_duration_cashMagnet_level;
			break;
		case 7: //rage
			summary_bonus_time = STATIC_ATTR.sunstone_duration_fury_level;
			break;
		case 8: //clicks
			summary_bonus_time = STATIC_ATTR.sunstone_duration_bannerOfLight_level;
			break;
		case 9: //tap
			summary_bonus_time = STATIC_ATTR.sunstone_duration_rainOfGold_level;
			break;
		}
		return summary_bonus_time;
	}

	/// <summary>
	/// The sunstone level is subtracted as seconds of cooldown; skills 6, 7 and 8 have no case and
	/// return 0.
	/// </summary>
	public static int skill_cd_bonus_time(int i) {
		/* Sunstone upgraded cooldown time */
		int summary_bonus_time = 0;
		switch (i) {
		case 0: //rain blades
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_rainOfBlades_level;
			break;
		case 1: //vorpal
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_vorpalsword_level;
			break;
		case 2: //smash
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_smash_level;
			break;
		case 3: //call2arms
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_call2arms_level;
			break;
		case 4:
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_wrathOfSky_level;
			break;
		case 5: //cash
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_cashMagnet_level;
			break;
		case 9:
			summary_bonus_time = STATIC_ATTR.sunstone_cooldown_rainOfGold_level;
			break;
		}
		return summary_bonus_time;
	}
}
