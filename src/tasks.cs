/*
 * Keeps three randomly chosen quests, whose state lives in STATIC_ATTR arrays indexed by slot 0 to
 * 2: the task's string index, its target and its progress. Gameplay code reports progress through
 * task_increase_value, and coin accumulation is polled here. Every half second Update copies the
 * money total into progress and refreshes each tasks_plate, which sets completion flags and
 * rewards. It then swaps the button sprite, and a plate's claim calls generate_new_task to refill
 * its slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class tasks : MonoBehaviour {

	public Sprite idle_sprite, notice_sprite;
	Image img;
	public GameObject scroll_view_content;
	tasks_plate[] plates;
	/// <summary>
	/// Indexed by task string index, so it needs one sprite for each of the 15 entries in
	/// task_strings, in the same order.
	/// </summary>
	public Sprite[] task_sprites_nonstatic;

	/// <summary>
	/// Seconds until the next refresh in Update, so the tasks are checked twice a second rather
	/// than every frame.
	/// </summary>
	float timer = 0.5f;
	/// <summary>
	/// Task names; a slot stores its task as an index into this array, and the switch in
	/// generate_new_task gives each index its target range.
	/// </summary>
	public static string[] task_strings = new string[]{
		"Catch bonus droids", //0
		"Upgrade soldiers", //1
		"Kill robots", //2
		"Kill enemies", //3
		"Kill horned monsters", //4
		"Kill bosses", //5
		"Play a few minutes", //6
		"Use some skills", //7
		"Use free boost", //8
		"Open several chests", //9
		"Pick up dropped coins", //10
		"Make some tap damage", //11
		"Generate some clicks", //12
		"Critical hits", //13
		"Accumulate coins" //14
	};


	void Awake () {
		img = GetComponent<Image> ();
		// One tasks_plate per child of the scroll content, in child order; each plate reads its
		// own slot through its plate_index.
		plates = new tasks_plate[scroll_view_content.transform.childCount];
		for (int plates_index = 0; plates_index < plates.Length; plates_index++) {
			plates [plates_index] = scroll_view_content.transform.GetChild (plates_index).GetComponent<tasks_plate> ();
		}

		// All three indexes at 0 is read as no tasks yet. On this first fill index 0 is never
		// drawn, because the slots not yet filled still hold 0 and the rejection loop excludes it.
		if (STATIC_ATTR.current_tasks_StringsIndexes[0] == 0 && STATIC_ATTR.current_tasks_StringsIndexes[1] == 0 && STATIC_ATTR.current_tasks_StringsIndexes[2] == 0) {
			generate_new_task (0);
			generate_new_task (1);
			generate_new_task (2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
		} else {
			timer = 0.5f;

			/****** НЕстатик на все задачи ставим проверку на готовность существующих задач ******/
			check_money_accumulate();


			// Calls each plate's Update directly, so flags and text also refresh for plates Unity
			// does not update itself, such as inactive ones.
			foreach (tasks_plate plt in plates) {
				plt.Update (); // и на перерисовку (овую версию) панелей выполнения
			}
			/****** ||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||||| ******/

			if (STATIC_ATTR.tasks_complete_flags[0] == 1 || STATIC_ATTR.tasks_complete_flags[1] == 1 || STATIC_ATTR.tasks_complete_flags[2] == 1) { // ну и переключаем спрайт кнопки если есть/нет готовая наградка
				if (img.sprite != notice_sprite) {
					img.sprite = notice_sprite;
				}
			} else if (STATIC_ATTR.tasks_complete_flags[0] == 0 && STATIC_ATTR.tasks_complete_flags[1] == 0 && STATIC_ATTR.tasks_complete_flags[2] == 0 && img.sprite != idle_sprite) {
				img.sprite = idle_sprite;
			}
		}
	}

	/// <summary>
	/// Resets the slot's progress to 0 and draws a new task and target for it. The draw repeats
	/// while any slot already holds the index, including the slot being replaced, so the new task
	/// differs from the old one and from the other two. While buff_activated_flag is 1, index 8 is
	/// also rejected; otherwise the comparison with -1 never matches.
	/// </summary>
	public static void generate_new_task (int taskplate_index) {
		STATIC_ATTR.current_tasks_Values[taskplate_index] = 0;
		int tmp_rand_index = Random.Range(0, task_strings.Length);

		while (tmp_rand_index == STATIC_ATTR.current_tasks_StringsIndexes [0] || tmp_rand_index == STATIC_ATTR.current_tasks_StringsIndexes [1] || tmp_rand_index == STATIC_ATTR.current_tasks_StringsIndexes [2] || (STATIC_ATTR.buff_activated_flag == 1 ? tmp_rand_index == 8 : tmp_rand_index == -1)) {
			tmp_rand_index = Random.Range(0, task_strings.Length);
		}
		
		STATIC_ATTR.current_tasks_StringsIndexes [taskplate_index] = tmp_rand_index;

		// Integer Random.Range excludes its upper bound, so Random.Range(3, 8) gives 3 to 7; the
		// float form used in cases 11 and 14 includes both ends.
		switch (tmp_rand_index) {
		case 0: //Catch bonus droids
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(3, 8);
			break;
		case 1: //Upgrade soldiers
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(5, 26);
			break;
		case 2: //Kill robots
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(5, 11);
			break;
		case 3: //Kill enemies
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(30, 71);
			break;
		case 4: //Kill horned monsters
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(5, 11);
			break;
		case 5: //Kill bosses
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(5, 11);
			break;
		case 6: //Play a few minutes
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(10, 21);
			break;
		case 7: //Use some skills
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(2, 13);
			break;
		case 8: //Use free boost
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = 1;
			break;
		case 9: //Open several chests
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(2, 8);
			break;
		case 10: //Pick up dropped coins
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(55, 121);
			break;
		case 11: //Make some tap damage
			// Scaled by current tap damage: with click_damage_SHOW at 2 the target falls between
			// 1200 and 2200.
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = System.Math.Floor(STATIC_ATTR.click_damage_SHOW*Random.Range(600f, 1100f));
			break;
		case 12: //Generate some clicks
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(600, 1101);
			break;
		case 13: //Critical hits
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = Random.Range(80, 151);
			break;
		case 14: //Accumulate coins
			// Scaled by count_x1_reward_for_ads: with 50 the target lands between 40000 and 50050.
			STATIC_ATTR.necessary_tasks_Values[taskplate_index] = System.Math.Floor(spawner.count_x1_reward_for_ads()*Random.Range(800f, 1001f));
			break;
		}
	}

	/// <summary>
	/// Adds value to the first slot that holds task indx; if no slot holds it the call does
	/// nothing, so callers can report events for any task.
	/// </summary>
	public static void task_increase_value (int indx, double value = 1) {
		int tmp_index = -1;

		for (int i = 0; i < STATIC_ATTR.current_tasks_StringsIndexes.Length; i++) {
			if (STATIC_ATTR.current_tasks_StringsIndexes[i] == indx) {
				tmp_index = i;
				break;
			}
		}

		if (tmp_index >= 0) {
			STATIC_ATTR.current_tasks_Values [tmp_index] += value;
		}
	}

	/// <summary>
	/// Progress for task 14 follows the money total only upward: it is set to money when money is
	/// higher, so spending coins never lowers it.
	/// </summary>
	public static void check_money_accumulate () {
		int tmp_index = -1;

		for (int i = 0; i < STATIC_ATTR.current_tasks_StringsIndexes.Length; i++) {
			if (STATIC_ATTR.current_tasks_StringsIndexes [i] == 14) {
				tmp_index = i;
				break;
			}
		}

		if (tmp_index >= 0 && STATIC_ATTR.money > STATIC_ATTR.current_tasks_Values [tmp_index]) {
			STATIC_ATTR.current_tasks_Values [tmp_index] = STATIC_ATTR.money;
		}
	}



	/// <summary>
	/// Replaces all three tasks in order, each draw avoiding the indexes already held.
	/// </summary>
	public void renew_all_tasks_DEBUG () {
		generate_new_task (0);
		generate_new_task (1);
		generate_new_task (2);
	}

}
