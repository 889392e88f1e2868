/*
 * Checks the tapped skills: each ring's status, line color and arc against the shared timer arrays
 * in timer_for_tapskills, the cooldown formula for time travel, and the level time bar. current is
 * a shorthand for TimersCurrent, indexed by skill, and the tests write it directly to jump a timer
 * ahead.
 */
using UnityEngine;
using Xunit;

public class SkillTests : GameTest
{
	static float[] current { get { return timer_for_tapskills.TimersCurrent; } }

	[Fact]
	public void a_tapped_skill_runs_then_cools_down_then_waits ()
	{
		// Duration level 5 gives 30 + 5 = 35 s of use; cooldown level 100 gives 1200 − 100 = 1100
		// s of cooling.
		STATIC_ATTR.sunstone_duration_smash_level = 5;
		STATIC_ATTR.sunstone_cooldown_smash_level = 100;
		var ring = get<circle_line_test> ("ring_2");
		Engine.Click (find ("ring_2"));
		wait (0.04f);
		Assert.Equal ((int)circle_line_test.Timerss.USE, ring.timer_status);
		Assert.Equal (ring.color_use, ring.lineRenderer.startColor);
		Assert.True (find ("particles_2").activeSelf);
		Assert.Equal (35f, current [2], 0);

		wait (35f);
		Assert.Equal ((int)circle_line_test.Timerss.CD, ring.timer_status);
		Assert.Equal (ring.color_cd, ring.lineRenderer.startColor);
		Assert.False (find ("particles_2").activeSelf);
		Assert.Equal (1100f, current [2], 0);
		current [2] = 550; // half the cooldown passed: the arc is half the ring
		wait (0.02f);
		// At 550 of 1100 s the end point of the arc is at y −4.
		Assert.Equal (-4f, ring.lineRenderer.positions [ring.segments].y, 2);

		// With 0.01 s left, the next frames end the cooldown; the ring turns to the full-charge
		// color and its last point meets its first, closing the circle.
		current [2] = 0.01f;
		wait (0.06f);
		Assert.Equal ((int)circle_line_test.Timerss.NOT_USE, ring.timer_status);
		Assert.Equal (ring.color_fullcharged, ring.lineRenderer.startColor);
		Assert.Equal (ring.lineRenderer.positions [0], ring.lineRenderer.positions [ring.segments]);
	}

	[Fact]
	public void only_taps_above_the_ground_shorten_a_tap_cooldown ()
	{
		var ring = get<circle_line_test> ("ring_6");
		// Ring 6 is put into cooldown by hand, and a full second of waiting leaves its 100
		// unchanged, so this cooldown counts taps and not time.
		ring.timer_status = (int)circle_line_test.Timerss.CD;
		current [6] = 100;
		wait (1f);
		Assert.Equal (100f, current [6]);
		Engine.Click (find ("ring_7"));
		wait (0.02f); // ring 7 runs its 30 s through every tap below
		// The tap at y −1.8 lies below −1.775, where WorldTests finds a tap no longer kicks; of
		// the three taps only one lowers the count, from 100 to 99.
		foreach (var point in new[]{ new Vector2 (0, 0), new Vector2 (0, -1.8f), new Vector2 (0, 7.5f) }) {
			Engine.Tap (point);
			wait (0.02f);
		}
		Assert.Equal (99f, current [6]);
		Assert.Equal (29.94f, current [7], 3);
	}

	[Fact]
	public void the_time_travel_cooldown_falls_with_its_level ()
	{
		var cooldowns = new int[5];
		int[] levels = { 1, 100, 101, 1000, 1001 };
		// 9000 s left is more than every cooldown below except the first, so the test also shows
		// the time left being cut down to a new, shorter cooldown.
		current [6] = 9000;
		for (int i = 0; i < levels.Length; i++) {
			STATIC_ATTR.timetravel_level = levels [i];
			timer_for_tapskills.count_timetravel_cd ();
			cooldowns [i] = timer_for_tapskills.Timers_cd_duration [6];
		}
		// Level 1 gives 10000 s; to level 100 the cooldown falls 20 s a level, from 100 to 101 it
		// falls 27 s, and from 1000 to 1001 it falls 5 s.
		Assert.Equal (new[]{ 10000, 8020, 7993, 1700, 1695 }, cooldowns);
		Assert.Equal (1695f, current [6]);
	}

	[Fact]
	public void zero_hour_ends_every_skill_and_the_check_sees_what_still_cools ()
	{
		var timers = get<timer_for_tapskills> ("skill_timers");
		Engine.Click (find ("ring_2"));
		wait (0.04f);
		// check_skill_need_for_cd is true while smash runs, false after zero_hour, and true again
		// once any timer such as index 9 holds 1.01 s.
		Assert.True (timers.check_skill_need_for_cd ());
		timers.zero_hour ();
		wait (0.04f);
		Assert.Equal ((int)circle_line_test.Timerss.NOT_USE, get<circle_line_test> ("ring_2").timer_status);
		Assert.False (find ("particles_2").activeSelf);
		Assert.False (timers.check_skill_need_for_cd ());
		current [9] = 1.01f;
		Assert.True (timers.check_skill_need_for_cd ());
	}

	[Fact]
	public void the_level_time_bar_shrinks_over_30_seconds ()
	{
		var line = get<LineRenderer> ("timeline");
		// The bar's end x goes from −4.75 to about −2.375 at 15 s and reaches 0 just after 30 s.
		Assert.Equal (-4.75f, line.positions [1].x, 2);
		wait (15f);
		Assert.Equal (-2.375f, line.positions [1].x, 1);
		wait (15.1f);
		Assert.Equal (0f, line.positions [1].x);
	}

	[Fact]
	public void the_time_travel_animation_hides_its_object_at_its_end ()
	{
		find ("timetravel_anim").SendMessage ("deactive");
		Assert.False (find ("timetravel_anim").activeSelf);
	}
}
