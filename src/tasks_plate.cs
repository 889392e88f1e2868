/*
 * Shows and advances one task slot, the one named by plate_index. Update is called by tasks every
 * half second and by Unity each frame. It decides completion from the STATIC_ATTR progress and
 * target and draws the reward once. It also switches the text, counter and claim button between
 * the progress view and the reward view, and claim_reward pays out and replaces the slot's task.
 */
using UnityEngine;
using UnityEngine.UI;

public class tasks_plate : MonoBehaviour {

	public int plate_index;
	public tasks taskForSprites;
	public Image task_image;
	public Text task_text;
	public Text howmuch_of_howmuch;
	public GameObject claim_button;
	public spawner spwnr;
	/// <summary>
	/// Pending increment that the next Update adds to this slot's progress and then clears.
	/// </summary>
	public double ADD_VALUE;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	public void Update () {
		
		// A target of 0 or less leaves the flag unchanged.
		if (STATIC_ATTR.necessary_tasks_Values [plate_index] > 0 && STATIC_ATTR.current_tasks_Values [plate_index] >= STATIC_ATTR.necessary_tasks_Values [plate_index]) {
			// The reward is drawn once per completion, because 0 means none has been drawn yet and
			// claim_reward resets it. With count_x1_reward_for_ads at 100, the reward falls
			// between 2000 and 3500.
			if (STATIC_ATTR.tasks_reward [plate_index] == 0 && STATIC_ATTR.tasks_complete_flags [plate_index] != 1) {
				STATIC_ATTR.tasks_reward [plate_index] = System.Math.Floor(spawner.count_x1_reward_for_ads() * Random.Range (20f, 35f));
			}
			STATIC_ATTR.tasks_complete_flags [plate_index] = 1;
		} else if (STATIC_ATTR.necessary_tasks_Values [plate_index] > 0 && STATIC_ATTR.current_tasks_Values [plate_index] < STATIC_ATTR.necessary_tasks_Values [plate_index]) {
			if (STATIC_ATTR.tasks_complete_flags[plate_index] != 0) {
				STATIC_ATTR.tasks_complete_flags [plate_index] = 0;
			}
		}

		if (STATIC_ATTR.tasks_complete_flags [plate_index] == 0) {
			if (task_text.text != tasks.task_strings[STATIC_ATTR.current_tasks_StringsIndexes[plate_index]]) {
				task_text.text = tasks.task_strings[STATIC_ATTR.current_tasks_StringsIndexes[plate_index]];
			}
			if (howmuch_of_howmuch.text != STATIC_ATTR.double_to_string(STATIC_ATTR.current_tasks_Values [plate_index])+"/"+STATIC_ATTR.double_to_string(STATIC_ATTR.necessary_tasks_Values [plate_index])) {
				howmuch_of_howmuch.text = STATIC_ATTR.double_to_string(STATIC_ATTR.current_tasks_Values [plate_index])+"/"+STATIC_ATTR.double_to_string(STATIC_ATTR.necessary_tasks_Values [plate_index]);
			}
			if (claim_button.activeSelf) {
				claim_button.SetActive (false);
			}
		} else if (STATIC_ATTR.tasks_complete_flags [plate_index] == 1) {
			if (task_text.text != "Reward:") {
				task_text.text = "Reward:";
			}
			if (howmuch_of_howmuch.text != STATIC_ATTR.double_to_string(STATIC_ATTR.tasks_reward [plate_index])) {
				howmuch_of_howmuch.text = STATIC_ATTR.double_to_string(STATIC_ATTR.tasks_reward [plate_index]);
			}
			if (!claim_button.activeSelf) {
				claim_button.SetActive (true);
			}
		}

		if (task_image.sprite != taskForSprites.task_sprites_nonstatic [STATIC_ATTR.current_tasks_StringsIndexes [plate_index]]) {
			task_image.sprite = taskForSprites.task_sprites_nonstatic [STATIC_ATTR.current_tasks_StringsIndexes [plate_index]];
		}


		// This is applied after the completion check, so a target reached through ADD_VALUE is
		// flagged on the following call.
		if (ADD_VALUE > 0) {
			STATIC_ATTR.current_tasks_Values[plate_index] += ADD_VALUE;
			ADD_VALUE = 0;

		}

	}	

	public void claim_reward() {
		spwnr.instant_spawn_coins (STATIC_ATTR.tasks_reward [plate_index]);
		STATIC_ATTR.tasks_reward [plate_index] = 0;
		tasks.generate_new_task (plate_index);

		STATIC_ATTR.achvmnt_TasksComplete ++; // ачивка мисси
		// The new task starts with progress 0, so this call clears the flag and shows the new task
		// at once.
		Update (); // но моментально получаем перестройку строки
		STATIC_ATTR.TasksAchieves.Play_TaskCompleteSound();
	}
}
