/*
 * Drives popup and checkbox handlers by sending their message names to scene objects found by
 * name, then reads the static game state (STATIC_ATTR, Mercenaries) and the objects' active flags.
 * Handlers that redraw on update need a short wait before their labels or sprites change; handlers
 * that only change flags are checked right after the message.
 */
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	[Fact]
	public void the_gem_popup_steps_back_from_an_unbeaten_boss ()
	{
		// Level and max_level are both set to 10, so the player stands on the highest level
		// reached; Xit then steps level back to 9, clears the damage-off flag and hides the popup.
		var popup = find ("want_to_buy_gems");
		STATIC_ATTR.level = STATIC_ATTR.max_level = 10;
		Mercenaries.merc_damageOFF_flag = 1;
		popup.SendMessage ("Xit");
		Assert.Equal (new[]{ 9, 0 }, new[]{ STATIC_ATTR.level, Mercenaries.merc_damageOFF_flag });
		Assert.False (popup.activeSelf);

		// With level now 9, below max_level 10, a second Xit leaves both the level and the flag of
		// 1 as they are.
		popup.SetActive (true);
		Mercenaries.merc_damageOFF_flag = 1;
		popup.SendMessage ("Xit");
		Assert.Equal (new[]{ 9, 1 }, new[]{ STATIC_ATTR.level, Mercenaries.merc_damageOFF_flag });

		// BuyGems at level 10 steps back and clears the flag like Xit, and it also opens gem_shop
		// with premium_plates placed at y 14.
		STATIC_ATTR.level = 10;
		popup.SetActive (true);
		popup.SendMessage ("BuyGems");
		Assert.Equal (new[]{ 9, 0 }, new[]{ STATIC_ATTR.level, Mercenaries.merc_damageOFF_flag });
		Assert.True (find ("gem_shop").activeSelf);
		Assert.Equal (14f, find ("premium_plates").transform.position.y);
		Assert.False (popup.activeSelf);
		// At level 9 a second BuyGems still opens the shop but does not step the level back again.
		popup.SetActive (true);
		popup.SendMessage ("BuyGems");
		Assert.True (find ("gem_shop").activeSelf);
		Assert.Equal (9, STATIC_ATTR.level);
	}

	[Fact]
	public void warnings_stop_soldiers_damage_at_a_boss_and_exit_hides_them ()
	{
		// At level 5, which is also max_level, the flag stays 0 while CURRENT_DPS is 0 and turns
		// to 1 one frame after CURRENT_DPS becomes 10.
		STATIC_ATTR.level = STATIC_ATTR.max_level = 5;
		wait (0.02f);
		Assert.Equal (0, Mercenaries.merc_damageOFF_flag); // no damage yet
		pplz.CURRENT_DPS = 10;
		wait (0.02f);
		Assert.Equal (1, Mercenaries.merc_damageOFF_flag);
		// After PplzDamageOnNow and with AnotherTry hidden, the flag goes back to 0; showing
		// NoHeartsLeft sets it to 1 again, so the flag follows whether a warning child is visible.
		find ("warnings").SendMessage ("PplzDamageOnNow");
		find ("AnotherTry").SetActive (false);
		wait (0.02f);
		Assert.Equal (0, Mercenaries.merc_damageOFF_flag); // no warning shown
		find ("NoHeartsLeft").SetActive (true);
		wait (0.02f);
		Assert.Equal (1, Mercenaries.merc_damageOFF_flag);

		find ("warnings").SendMessage ("exit");
		Assert.False (find ("warnings").activeSelf || find ("AnotherTry").activeSelf || find ("NoHeartsLeft").activeSelf);
	}

	[Fact]
	public void the_always_continue_checkbox_flips ()
	{
		// The checkbox image starts on the sprite named unchecked.
		var box = get<UnityEngine.UI.Image> ("always_continue");
		Assert.Equal ("unchecked", box.sprite.name);
		find ("always_continue").SendMessage ("alwaycontinue_change");
		wait (0.02f);
		Assert.Equal ("checked", box.sprite.name);
		// A flag value of 2 still shows checked, and the next toggle from 2 sets the flag to 0.
		STATIC_ATTR.always_continue_flag = 2;
		wait (0.02f);
		Assert.Equal ("checked", box.sprite.name);
		find ("always_continue").SendMessage ("alwaycontinue_change");
		wait (0.02f);
		Assert.Equal (0, STATIC_ATTR.always_continue_flag);
		Assert.Equal ("unchecked", box.sprite.name);
	}

	[Fact]
	public void the_tips_checkbox_flips_its_label ()
	{
		Assert.Equal ("Tips: ON", text ("tips_label"));
		// Each toggle at the current max_level flips show_warnings_flag and sets
		// just_ucheck_show_warnings_flag to its opposite, for example 1,0 becoming 0,1.
		find ("tips").SendMessage ("WarningTipsOnOFF");
		wait (0.02f);
		Assert.Equal (new[]{ 0, 1 }, new[]{ STATIC_ATTR.show_warnings_flag, STATIC_ATTR.just_ucheck_show_warnings_flag });
		Assert.Equal (new[]{ "Tips: OFF", "unchecked" }, new[]{ text ("tips_label"), get<UnityEngine.UI.Image> ("tips").sprite.name });
		find ("tips").SendMessage ("WarningTipsOnOFF");
		wait (0.02f);
		Assert.Equal (new[]{ 1, 0 }, new[]{ STATIC_ATTR.show_warnings_flag, STATIC_ATTR.just_ucheck_show_warnings_flag });
		Assert.Equal ("Tips: ON", text ("tips_label"));

		STATIC_ATTR.max_level = 3; // below max level the flag is left as it was
		// This third toggle still turns show_warnings_flag from 1 to 0 but leaves
		// just_ucheck_show_warnings_flag at 0.
		find ("tips").SendMessage ("WarningTipsOnOFF");
		Assert.Equal (new[]{ 0, 0 }, new[]{ STATIC_ATTR.show_warnings_flag, STATIC_ATTR.just_ucheck_show_warnings_flag });
	}
}
