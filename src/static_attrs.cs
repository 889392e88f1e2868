/*
 * Holds the game's price, damage and monster-HP formulas plus shared game state, number formatting
 * and a sound helper. Every formula grows from monster HP, which is basehpbase raised to level
 * plus 20. Rewards, mercenary prices and damage, skill prices and tap damage come from it by
 * scaling the level, dividing and rounding up. fill_skillbaseprices must run before
 * skills_baseprices is read, or the array holds zeros.
 */
using UnityEngine;

public static class ActiveSkillPrices {
	public static double[] skills_baseprices = new double[11];
	public static void fill_skillbaseprices () { 
		for(int i =0; i < 11; i++){
			// The 11 indices match the array length, so every entry is filled from the
			// passive-skill formula.
			skills_baseprices[i] = AllPossibleStaticShit.get_passiveskillprice_value( i,1.15f );
		}
	}
}

public static class AllPossibleStaticShit {
	
	////////Здесь лежит много-много всяких свойственных всей игре формул

	public static double get_monsterhp_value ( float level, float basehpbase  ) {
		float monsters_hp_base = 10;
		
		// Example: level 1 with base 1.15 gives 10 × 1.15^21 × 0.85, about 160.
		return monsters_hp_base * System.Math.Pow ( basehpbase, level+20.0f ) * 0.85f;
	}
	public static double get_rewardonlevel_value ( float level, float basehpbase ) {
		float monstergiftper100 = 0.07764705f;
		
		// The reward is about 7.76% of monster HP, so level 1 at base 1.15 gives about 12.4.
		return monstergiftper100 * get_monsterhp_value(level, basehpbase);
	}
	
	public static double get_mercbaseprice_value ( int soldier_number, float basehpbase = 1.15f ) {
		// This shifts the index to one-based, so soldier 0 is priced at level 1×1×47/80 = 0.5875
		// and soldier 1 at 4×47/80 = 2.35. The rounded-up reward is then multiplied by 20.
		soldier_number ++;
		return System.Math.Ceiling(get_rewardonlevel_value(soldier_number*soldier_number*47f/80f, basehpbase))*20;
	}
	
	public static double get_passiveskillprice_value ( int skill_number, float basehpbase = 1.15f ) {
		// skill_number*500/10 is integer arithmetic, so skill 0 maps to level 10 and skill 1 to
		// level 60.
		return System.Math.Ceiling(get_rewardonlevel_value(skill_number*500/10+10,basehpbase));
	}
	public static double get_mercbasedamage_value ( int soldier_number, float basehpbase = 1.148f ){
		// Damage is a sixtieth of the price, rounded up. Its default base is 1.148 rather than
		// 1.15, so damage grows more slowly than price.
		return System.Math.Ceiling (get_mercbaseprice_value (soldier_number, basehpbase)/60);
	}
	
	
	public static double get_tapdamageprice_value (float skill_level , float basehpbase = 1.15f){
		// The level fed in is skill_level × 0.4. At skill 0 the reward is about 10.8 and rounds up
		// to 11, so the price is 21.
		return 10 + System.Math.Ceiling (get_rewardonlevel_value (skill_level*4000/10000, basehpbase));
	}
	
	public static double get_tapdamage_value (float skill_level, float basehpbase = 1.148f) {
		// At skill 0 with base 1.148, the reward is about 10.4, and 10.4/1200 plus 0 rounds up to
		// 1.
		return System.Math.Ceiling(get_rewardonlevel_value (skill_level*4000/10000, basehpbase)/1200 + skill_level);
	}
}

/// <summary>
/// The game's shared state, read and written by every script.
/// </summary>
public static class STATIC_ATTR {

	public static SoundButtons SoundButtons;
	public static BuySound BuySound;
	public static TasksAchieves TasksAchieves;
	public static float sound = 1;

	public static int level = 1, max_level = 1, timetravel_level = 1;
	public static double money, total_coins_collected, total_dps_show;
	/// <summary>
	/// Starts at the tap damage for skill level 0, which works out to 1.
	/// </summary>
	public static double click_damage_SHOW = AllPossibleStaticShit.get_tapdamage_value (0);
	public static int gems;
	/// <summary>
	/// This is the point gems fly to, and dropgem compares its own position against it exactly.
	/// </summary>
	public static Vector2 money_text_position;
	public static float smash_multiplier;
	public static int buff_activated_flag, always_continue_flag, just_ucheck_show_warnings_flag;
	public static int show_warnings_flag = 1;

	// TASKS
	public static int[] current_tasks_StringsIndexes = new int[3];
	public static double[] current_tasks_Values = new double[3];
	public static double[] necessary_tasks_Values = new double[3];
	public static int[] tasks_complete_flags = new int[3];
	public static double[] tasks_reward = new double[3];

	// ACHIEVEMENTS
	public static int total_monsters_killed, achvmnt_BossesDefeated, achvmnt_maxlevel, achvmnt_CriticalHitsCount, achvmnt_TapsTotal;
	public static int achvmnt_SoldiersUpgradesCount, achvmnt_ResetWorldCount, achvmnt_TasksComplete, achvmnt_chestsOpen;
	public static int achvmnt_BonusesCatched, achvmnt_BoomsUsed, achvmnt_FreeBoostUsed;
	public static double achvmnt_sunstonesTotalCollected, achvmnt_TapDamageMaxAtOnce, achvmnt_PplDPSMax;
	public static float achvmnt_SpendTimeInGame;

	// SUNSTONES
	public static double sunstones;
	public static int sunstone_tap_damage_level, sunstone_ppl_damage_level, sunstone_crit_damage_level, sunstone_coin_drop_level;
	public static int sunstone_chest_chance_level, sunstone_less_bosshp_level, sunstone_hearts_maximum_bonus, sunstone_startlevelafterreborn_level;
	public static int sunstone_duration_smash_level, sunstone_duration_vorpalsword_level, sunstone_duration_call2arms_level, sunstone_duration_rainOfBlades_level;
	public static int sunstone_duration_rainOfGold_level, sunstone_duration_cashMagnet_level, sunstone_duration_fury_level, sunstone_duration_bannerOfLight_level;
	public static int sunstone_cooldown_smash_level, sunstone_cooldown_vorpalsword_level, sunstone_cooldown_call2arms_level, sunstone_cooldown_rainOfBlades_level;
	public static int sunstone_cooldown_wrathOfSky_level, sunstone_cooldown_rainOfGold_level, sunstone_cooldown_cashMagnet_level;

	// Each plate level adds 1%.
	public static double sunstone_tap_damage_mltpr { get { return 1 + sunstone_tap_damage_level * 0.01; } }
	public static double sunstone_ppl_damage_mltpr { get { return 1 + sunstone_ppl_damage_level * 0.01; } }
	public static double sunstone_coin_drop_mltpr { get { return 1 + sunstone_coin_drop_level * 0.01; } }

	/// <summary>
	/// Indexed by how many times the value was divided by 1000.
	/// </summary>
	static string[] suffixes = new string[]{ "", "K", "M", "B", "T" };

	/// <summary>
	/// Under 1000 the whole number; from 1000 up the value in thousands with two decimals and a suffix:
	/// K, M, B, T, then aa, ab, ... ("1.50K", "2.35M"); what would round to "1000.00" takes the next suffix.
	/// </summary>
	public static string double_to_string (double value) {
		if (value < 1000) return value.ToString ("0");
		int thousands = 0;
		// Rounding inside the test catches values that would print as 1000.00. For example,
		// 999,999 becomes 999.999, which rounds to 1000.00, so it divides again and shows "1.00M".
		while (System.Math.Round (value, 2, System.MidpointRounding.AwayFromZero) >= 1000) {
			value /= 1000;
			thousands ++;
		}
		if (thousands < suffixes.Length) return value.ToString ("0.00") + suffixes [thousands];
		int letters = thousands - suffixes.Length;
		// Past T, two letters count upward: 5 divisions give "aa", 6 give "ab", and 31 give "ba".
		return value.ToString ("0.00") + (char)('a' + letters / 26) + (char)('a' + letters % 26);
	}

	public static void doubleToString2 (double value, ref UnityEngine.UI.Text text) {
		text.text = double_to_string (value);
	}

	public static void play_sound (AudioSource audio_source, AudioClip clip) {
		audio_source.clip = clip;
		// Uses the global sound level directly as the volume, while the gem drop sound scales it
		// by 0.33.
		audio_source.volume = sound;
		audio_source.Play ();
	}
}
