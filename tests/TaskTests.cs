/*
 * Drives the three task slots through the static arrays in STATIC_ATTR and the tasks methods,
 * reading each slot's labels after a wait long enough for the plates to redraw. Slot i shows on
 * task_text_i, task_progress_i and claim_i, and the shared tasks_button sprite tells whether any
 * reward waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TaskTests : GameTest
{
	[Fact]
	public void tasks_count_show_their_reward_and_pay_when_claimed ()
	{
		// At launch the three slots hold different tasks, each with a target above 0.
		Assert.Equal (3, STATIC_ATTR.current_tasks_StringsIndexes.Distinct ().Count ());
		Assert.All (STATIC_ATTR.necessary_tasks_Values, v => Assert.True (v > 0));
		int task = STATIC_ATTR.current_tasks_StringsIndexes [1];
		// Counting one step shows progress as 1 over the target, both formatted by
		// double_to_string.
		tasks.task_increase_value (task, 1);
		wait (0.6f);
		Assert.Equal (tasks.task_strings [task], text ("task_text_1"));
		Assert.Equal ("1/" + STATIC_ATTR.double_to_string (STATIC_ATTR.necessary_tasks_Values [1]), text ("task_progress_1"));
		Assert.Equal ("tasks_idle", get<UnityEngine.UI.Image> ("tasks_button").sprite.name);

		// Adding the whole target completes the task: the text turns to Reward: and its value,
		// claim_1 appears and the button sprite becomes tasks_notice.
		tasks.task_increase_value (task, STATIC_ATTR.necessary_tasks_Values [1]);
		wait (0.6f);
		double reward = STATIC_ATTR.tasks_reward [1];
		Assert.True (reward > 0);
		Assert.Equal (new[]{ "Reward:", STATIC_ATTR.double_to_string (reward) }, new[]{ text ("task_text_1"), text ("task_progress_1") });
		Assert.True (find ("claim_1").activeSelf);
		Assert.Equal ("tasks_notice", get<UnityEngine.UI.Image> ("tasks_button").sprite.name);

		// Claiming pays the reward into money, which starts at 0, counts one completed task,
		// replaces the task in that slot and starts its progress again at 0.
		find ("task_1").SendMessage ("claim_reward");
		Assert.Equal (reward, STATIC_ATTR.money);
		Assert.Equal (1, STATIC_ATTR.achvmnt_TasksComplete);
		Assert.True (played ("tasks_achieves", "task_complete"));
		Assert.NotEqual (task, STATIC_ATTR.current_tasks_StringsIndexes [1]);
		Assert.False (find ("claim_1").activeSelf);
		Assert.Equal ("0/", text ("task_progress_1").Substring (0, 2));
	}

	[Fact]
	public void a_new_task_has_a_target_and_is_none_held_nor_the_free_boost_while_a_buff_is_on ()
	{
		// Slots 1 and 2 hold tasks 2 and 3, and a buff is on, so in each of 200 draws slot 0 gets
		// neither its previous task, nor 2 or 3, nor task 8.
		STATIC_ATTR.current_tasks_StringsIndexes = new int[]{ 1, 2, 3 };
		STATIC_ATTR.buff_activated_flag = 1;
		for (int i = 0; i < 200; i++) {
			int old = STATIC_ATTR.current_tasks_StringsIndexes [0];
			tasks.generate_new_task (0);
			Assert.DoesNotContain (STATIC_ATTR.current_tasks_StringsIndexes [0], new[]{ old, 2, 3, 8 });
			Assert.True (STATIC_ATTR.necessary_tasks_Values [0] > 0);
		}
	}

	[Fact]
	public void the_reward_is_rolled_once_per_completion ()
	{
		STATIC_ATTR.current_tasks_Values [0] = STATIC_ATTR.necessary_tasks_Values [0];
		var plate = get<tasks_plate> ("task_0");
		// The first Update sees the target reached and rolls the reward; the second Update and a
		// second of frames keep the same value.
		plate.Update ();
		double reward = STATIC_ATTR.tasks_reward [0];
		plate.Update ();
		wait (1f);
		Assert.Equal (reward, STATIC_ATTR.tasks_reward [0]);
	}
}
