/*
 * Checks what the world scene shows: soldier sprites and animator blend for their stages, the
 * hero's kick on a tap, the gem's drop, flight and pickup, the damage numbers drawn through the
 * object pool, and the stats screen's formatting. The last group compares the balance formulas in
 * AllPossibleStaticShit and ActiveSkillPrices with one another rather than with fixed tables.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void soldiers_show_their_stage ()
	{
		var mercs = get<Mercenaries> ("Mercenaries");
		// Stages are written into the per-instance array; the next frames copy them into the
		// static mercs_incarnation and swap sprites named after the soldier and stage.
		mercs.mercs_incarnation_changed [2] = 4;
		mercs.mercs_incarnation_changed [13] = 3;
		mercs.mercs_incarnation_changed [5] = 7; // not a stage: the shared one stays
		wait (0.04f);
		Assert.Equal (new int[]{ 0, 0, 4, 0, 0, 0 }, Mercenaries.mercs_incarnation [0..6]);
		Assert.Equal ("soldier_2_stage_4", get<SpriteRenderer> ("soldier_2").sprite.name);
		Assert.Equal ("soldier_13_stage_3", get<SpriteRenderer> ("soldier_13").sprite.name);
		// Stage 3 sets the soldier's Blend to 1, and stage 2 sets it back to 0.
		Assert.Equal (1f, get<Animator> ("soldier_13").parameters ["Blend"]);
		mercs.mercs_incarnation_changed [13] = 2;
		wait (0.04f);
		Assert.Equal (0f, get<Animator> ("soldier_13").parameters ["Blend"]);
	}

	[Fact]
	public void a_tap_above_the_ground_kicks ()
	{
		var hero = get<Animator> ("hero");
		// A tap at y −1.77 kicks while one at −1.775 does not, so the boundary lies between them.
		Engine.Tap (new Vector2 (0, -1.77f));
		wait (0.02f);
		Assert.Equal (1f, hero.parameters ["kick"]);
		hero.parameters.Clear ();
		Engine.Tap (new Vector2 (0, -1.775f));
		wait (0.02f);
		Assert.Empty (hero.parameters);
	}

	[Fact]
	public void a_gem_flies_to_the_counter_when_tapped_or_expired ()
	{
		var gem = find ("gem");
		// Hitting the hero makes no sound; hitting the border plays gem_drop at volume 0.33.
		Engine.Collide (gem, find ("hero"));
		Assert.False (get<AudioSource> ("gem").isPlaying);
		Engine.Collide (gem, find ("border"));
		Assert.True (played ("gem", "gem_drop"));
		Assert.Equal (0.33f, get<AudioSource> ("gem").volume, 3);

		// After the click the gem flies with gravity 0 and counts only on arrival: still 0 gems at
		// 0.2 s, 1 gem by 0.7 s, then it is hidden and gravity is back to 1.
		Engine.Click (gem);
		wait (0.2f);
		Assert.Equal (0, STATIC_ATTR.gems);
		Assert.Equal (0f, get<Rigidbody2D> ("gem").gravityScale);
		wait (0.5f);
		Assert.Equal (1, STATIC_ATTR.gems);
		Assert.True (played ("coin_counter", "coin_gain"));
		Assert.False (gem.activeSelf);
		Assert.Equal (1f, get<Rigidbody2D> ("gem").gravityScale);

		gem.transform.position = new Vector3 (0, 0, 0);
		gem.SetActive (true);
		// Reactivation gives a fresh upward toss of 7 to 12, not the speed left from the flight.
		Assert.InRange (get<Rigidbody2D> ("gem").velocity.y, 7f, 12f); // a new toss, none of the last
		// Left alone the gem is still there at 7.9 s and has been collected by 12.9 s.
		wait (7.9f);
		Assert.True (gem.activeSelf);
		wait (5f);
		Assert.Equal (2, STATIC_ATTR.gems);
	}

	[Fact]
	public void the_formulas_give_what_their_comments_say ()
	{
		// Monster HP at level 0 is about 139.1, and each assert below writes one formula in terms
		// of another, such as the reward at level 3 being 0.07764705 times the HP there.
		Assert.Equal (139.1, AllPossibleStaticShit.get_monsterhp_value (0, 1.15f), 1);
		Assert.Equal (0.07764705 * AllPossibleStaticShit.get_monsterhp_value (3, 1.15f), AllPossibleStaticShit.get_rewardonlevel_value (3, 1.15f), 6);
		Assert.Equal (System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (47f / 80f, 1.15f)) * 20, AllPossibleStaticShit.get_mercbaseprice_value (0));
		Assert.Equal (System.Math.Ceiling (AllPossibleStaticShit.get_mercbaseprice_value (1, 1.148f) / 60), AllPossibleStaticShit.get_mercbasedamage_value (1));
		Assert.Equal (10 + System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (4, 1.15f)), AllPossibleStaticShit.get_tapdamageprice_value (10));
		Assert.Equal (System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (4, 1.148f) / 1200 + 10), AllPossibleStaticShit.get_tapdamage_value (10));
		// fill_skillbaseprices must run before skills_baseprices is read; slot 0 holds the
		// rounded-up reward at level 10 and slot 10 the one at level 510.
		ActiveSkillPrices.fill_skillbaseprices ();
		Assert.Equal (System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (10, 1.15f)), ActiveSkillPrices.skills_baseprices [0]);
		Assert.Equal (System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (510, 1.15f)), ActiveSkillPrices.skills_baseprices [10]);
	}

	[Fact]
	public void the_stats_screen_shows_the_state_abbreviated_past_each_threshold ()
	{
		// A multiplier of 1.5 with coin-drop level 100 shows x3.00; 5400 s shows 1.50 hours,
		// 2345678 shows 2.35M and 1.5e15 shows 1.50aa.
		Mercenaries.coins_FromAllmltpr = 1.5;
		STATIC_ATTR.sunstone_coin_drop_level = 100;
		Mercenaries.crit_chance = 2.5f;
		STATIC_ATTR.click_damage_SHOW = 10000;
		pplz.CURRENT_DPS = 1000;
		STATIC_ATTR.total_dps_show = 1000;
		STATIC_ATTR.total_coins_collected = 2345678;
		STATIC_ATTR.achvmnt_SpendTimeInGame = 5400;
		STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = 999;
		STATIC_ATTR.achvmnt_PplDPSMax = 1.5e15;
		wait (0.4f);
		Assert.Equal ("x3.00", text ("gold_from_monsters"));
		Assert.Equal ("2.50%", text ("critical_chance"));
		Assert.Equal (new[]{ "10000", "1000", "1000" }, new[]{ text ("click_damage"), text ("heroes_damage"), text ("total_dps") });
		Assert.Equal (new[]{ "2.35M", "1.50", "999", "1.50aa" }, new[]{ text ("Coins_collected"), text ("Hours_in_game"), text ("Maximum_tap_damage"), text ("Maximum_DPS_of_soldiers") });

		// After the next redraw a smash multiplier of 7 shows 7.00% as the critical chance in
		// place of 2.50%.
		STATIC_ATTR.smash_multiplier = 7;
		STATIC_ATTR.click_damage_SHOW = 10001;
		pplz.CURRENT_DPS = 1001;
		STATIC_ATTR.total_dps_show = 2.5e12;
		wait (0.2f);
		Assert.Equal ("10000", text ("click_damage")); // redrawn three times a second
		wait (0.2f);
		Assert.Equal ("7.00%", text ("critical_chance"));
		// Click damage is abbreviated above 10000 and soldiers' damage above 1000, so 10001
		// becomes 10.00K and 1001 becomes 1.00K.
		Assert.Equal (new[]{ "10.00K", "1.00K", "2.50T" }, new[]{ text ("click_damage"), text ("heroes_damage"), text ("total_dps") });
	}

	[Fact]
	public void damage_numbers_float_fade_and_return_to_the_pool ()
	{
		var shower = get<tap_dmg_shower> ("tap_damage");
		// The number is spawned as a child of the shower; half a second later it reads 1.23K, has
		// faded to about half alpha and has moved away from the shower.
		shower.generate_damage_text (1234);
		var number = shower.transform.GetChild (0).gameObject;
		wait (0.5f);
		Assert.Equal ("1.23K", number.GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (0.5f, number.GetComponent<UnityEngine.UI.Text> ().color.a, 1);
		Assert.NotEqual (shower.transform.position, number.transform.position);
		wait (0.6f);
		// By 1.1 s the number has been recycled, which deactivates it.
		Assert.False (number.activeSelf);

		shower.generate_crit_damage_text (50);
		shower.generate_damage_text (999);
		// The normal number reuses the recycled object, while the crit text adds one more child,
		// so there are two in all.
		Assert.Same (number, shower.transform.GetChild (1).gameObject);
		Assert.Equal (2, shower.transform.childCount);
		wait (0.02f);
		Assert.Equal ("999", number.GetComponent<UnityEngine.UI.Text> ().text);
		// The record of the largest tap stays 1234, because 50 and 999 are smaller.
		Assert.Equal (1234, STATIC_ATTR.achvmnt_TapDamageMaxAtOnce);
	}
}
