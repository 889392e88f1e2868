/*
 * Buys sunstone shop upgrades by sending buy_skill to plate objects, then checks the balance, the
 * upgrade levels and the price and bonus labels after a frame has redrawn them. Expected prices
 * come from the game's own reward formula, so the tests check how plates use that formula and not
 * the formula's values. The last test quits and restarts the game, so what it asserts has to come
 * back from the saved prefs file.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Reward at the given level with growth rate 1.15, the base for the expected plate prices.
	/// </summary>
	static double reward (float level) { return AllPossibleStaticShit.get_rewardonlevel_value (level, 1.15f); }

	[Fact]
	public void a_plate_sells_its_next_level_for_sunstones ()
	{
		STATIC_ATTR.sunstones = 5000;
		find ("plate_0").SendMessage ("buy_skill");
		// saveflag is already 1 before any frame has run.
		Assert.Equal (1, plates_event_agregator.saveflag);
		wait (0.02f);
		// The first level costs 10, so 5000 becomes 4990.
		Assert.Equal (4990, STATIC_ATTR.sunstones);
		Assert.Equal (1, STATIC_ATTR.sunstone_tap_damage_level);
		// The expected level-1 price is 10 × (reward(4000) / 10)^(1/1000), rounded to a whole
		// number.
		Assert.Equal ((10 * Math.Pow (reward (4000) / 10, 1 / 1000.0)).ToString ("0"), text ("plate_0/buy_button/price"));
		Assert.Equal ("+1%", text ("plate_0/bonus"));
		Assert.True (played ("buy_sound", "buy"));

		// With 17 sunstones the second purchase succeeds and leaves exactly 0, so the level-1
		// price is 17; the third purchase fails, keeps level 2 and plays button_click instead of
		// buy.
		STATIC_ATTR.sunstones = 17; // the price shown is the price charged
		find ("plate_0").SendMessage ("buy_skill");
		Assert.Equal (2, STATIC_ATTR.sunstone_tap_damage_level);
		Assert.Equal (0, STATIC_ATTR.sunstones);
		find ("plate_0").SendMessage ("buy_skill");
		Assert.Equal (2, STATIC_ATTR.sunstone_tap_damage_level);
		Assert.True (played ("sound_buttons", "button_click"));
	}

	[Fact]
	public void boss_hp_and_hearts_plates_stop_at_their_caps ()
	{
		// A balance of 1e300 keeps price out of the way, so only the caps stop purchases: boss HP
		// stops at level 50 after one buy, and the hearts bonus at 9 does not rise.
		STATIC_ATTR.sunstones = 1e300;
		STATIC_ATTR.sunstone_less_bosshp_level = 49;
		STATIC_ATTR.sunstone_hearts_maximum_bonus = 9;
		wait (0.02f);
		Assert.NotEqual ("", text ("plate_5/buy_button/price"));
		find ("plate_5").SendMessage ("buy_skill");
		find ("plate_5").SendMessage ("buy_skill");
		find ("plate_6").SendMessage ("buy_skill");
		wait (0.02f);
		Assert.Equal (50, STATIC_ATTR.sunstone_less_bosshp_level);
		Assert.Equal (9, STATIC_ATTR.sunstone_hearts_maximum_bonus);
		// At a cap the price label is emptied and the bonus shows the capped value.
		Assert.Equal (new[]{ "", "-50%", "", "+9" }, new[]{ text ("plate_5/buy_button/price"), text ("plate_5/bonus"), text ("plate_6/buy_button/price"), text ("plate_6/bonus") });
	}

	[Fact]
	public void duration_and_cooldown_prices_reach_their_target_at_their_skills_timers ()
	{
		// Unity starts scripts in no set order: the timers are there for a plate's Start from Awake on
		System.Array.Clear (timer_for_tapskills.Timers_duration, 0, 10);
		// Creating the component refills Timers_duration, which the assert checks with smash's 30
		// s at index 2, and the object is then switched off so it takes no part in later frames.
		new GameObject ("skill_timers_again", typeof(timer_for_tapskills)).SetActive (false);
		Assert.Equal (30, timer_for_tapskills.Timers_duration [2]);
		STATIC_ATTR.sunstone_duration_smash_level = 300; // smash lasts 30 s: 300 levels
		STATIC_ATTR.sunstone_cooldown_smash_level = 840; // smash cools 1200 s: 0.7 of it
		wait (0.02f);
		// At these levels the duration plate asks reward(4500) and the cooldown plate
		// reward(4000), both formatted by double_to_string.
		Assert.Equal (STATIC_ATTR.double_to_string (reward (4500)), text ("plate_7/buy_button/price"));
		Assert.Equal (STATIC_ATTR.double_to_string (reward (4000)), text ("plate_15/buy_button/price"));
		Assert.Equal (new[]{ "+300 seconds", "-840 seconds" }, new[]{ text ("plate_7/bonus"), text ("plate_15/bonus") });
	}

	[Fact]
	public void the_balance_is_abbreviated_above_100000 ()
	{
		// 100000 is shown in full, 123456 as 123.46K, and 999999925 moves up to the B unit as
		// 1.00B.
		STATIC_ATTR.sunstones = 100000;
		wait (0.02f);
		Assert.Equal ("100000", text ("sunstones"));
		STATIC_ATTR.sunstones = 123456;
		wait (0.02f);
		Assert.Equal ("123.46K", text ("sunstones"));
		STATIC_ATTR.sunstones = 999999925;
		wait (0.02f);
		Assert.Equal ("1.00B", text ("sunstones"));
	}

	[Fact]
	public void the_sunstone_hint_hides_after_the_first_world_reset ()
	{
		// While shown, the hint's color is set back to white each update; it is hidden once
		// achvmnt_ResetWorldCount reaches 1.
		get<UnityEngine.UI.Text> ("sunstone_hint").color = new Color (1, 0, 0);
		wait (0.02f);
		Assert.True (find ("sunstone_hint").activeSelf);
		Assert.Equal (Color.white, get<UnityEngine.UI.Text> ("sunstone_hint").color);
		STATIC_ATTR.achvmnt_ResetWorldCount = 1;
		wait (0.02f);
		Assert.False (find ("sunstone_hint").activeSelf);
	}

	[Fact]
	public void plate_levels_sunstones_and_a_cooling_skill_survive_a_new_start ()
	{
		STATIC_ATTR.sunstones = 5000;
		find ("plate_0").SendMessage ("buy_skill");
		find ("plate_7").SendMessage ("buy_skill");
		// Clicking ring 2 starts smash, and one second is played before quitting.
		Engine.Click (find ("ring_2"));
		wait (1f);
		double left = STATIC_ATTR.sunstones;
		Engine.Quit ();

		// restart puts every static back to its launch value, so the values asserted below can
		// only come from the prefs that Quit left.
		restart ();
		Assert.Equal (left, STATIC_ATTR.sunstones);
		Assert.Equal (1, STATIC_ATTR.sunstone_tap_damage_level);
		Assert.Equal (1, STATIC_ATTR.sunstone_duration_smash_level);
		Assert.Equal ("+1 second", text ("plate_7/bonus"));
		var ring = get<circle_line_test> ("ring_2");
		// Smash ran for only 1 s of its 31 s, yet after the restart it is cooling with about 1200
		// s left; ring 1, never used, has no time left.
		Assert.Equal ((int)circle_line_test.Timerss.CD, ring.timer_status);
		Assert.Equal (1200f, timer_for_tapskills.TimersCurrent [2], 1);
		Assert.Equal (ring.color_cd, ring.lineRenderer.startColor);
		Assert.Equal (0f, timer_for_tapskills.TimersCurrent [1]);
	}
}
