/*
 * Refreshes a statistics panel. Every 0.3 seconds, Update copies damage multipliers, gold
 * multipliers, current damage figures and achievement counters from the static stores Mercenaries,
 * STATIC_ATTR and pplz into the assigned Text fields. No values are kept between refreshes, so
 * each pass reformats every field. Large numbers go through STATIC_ATTR.double_to_string, and
 * small ones are printed as rounded integers.
 */
using UnityEngine;
using UnityEngine.UI;

public class stats_values : MonoBehaviour
{    // DMG
    /// <summary>
    /// Each refresh writes every Text field below without a null check, so each one must be
    /// assigned in the inspector.
    /// </summary>
    public Text dps_to_all_heroes;
    public Text damage_on_bosses;
    public Text critical_chance;
    public Text critical_damage;
    public Text gold_from_monsters;
    public Text gold_from_bosses_and_chests;
    public Text click_damage;
    public Text heroes_damage;
    public Text total_dps;
    // ACHIEVEMENTS
    public Text Monsters_killed;
    public Text Bosses_defeated;
    public Text Coins_collected;
    public Text Sunstones_collected;
    public Text Maximum_level;
    public Text Maximum_tap_damage;
    public Text Maximum_DPS_of_soldiers;
    public Text Critical_hits_amount;
    public Text Total_taps_on_screen;
    public Text Total_soldiers_upgrades;
    public Text World_restarts;
    public Text Tasks_completed;
    public Text Chests_opened;
    public Text Bonus_droids_catched;
    public Text Hours_in_game;
    public Text Booms_used;
    public Text Buffs_gained;
    // INTERNAL
    private float timer = -1f;

	void Start () {
		
	}
	
	public void Update () {
        // The timer starts at -1, so the first Update refreshes at once. After that it counts down
        // by frame time, and the panel is rewritten on the first frame where it reaches 0 or
        // below, so refreshes come roughly every 0.3 seconds.
        if (timer > 0f) timer -= Time.deltaTime;
        else
            {timer = 0.3f;
            // DMG
            dps_to_all_heroes.text = "x" + Mercenaries.mercs_totaldamagemltpr.ToString("0.00"); // dps to all heroes
            damage_on_bosses.text = "x" + Mercenaries.totaldamageONBOSSESmltpr.ToString("0.00"); // damage on bosses            
            // A nonzero smash_multiplier replaces the crit chance shown. For example,
            // smash_multiplier 0 with crit_chance 12.5 shows "12.50%", while smash_multiplier 50
            // shows "50.00%".
            if (STATIC_ATTR.smash_multiplier == 0f) critical_chance.text = Mercenaries.crit_chance.ToString("0.00") + "%";
            else
                critical_chance.text = STATIC_ATTR.smash_multiplier.ToString("0.00") + "%";
            critical_damage.text = "x" + Mercenaries.crit_mltpr.ToString("0.00"); // critical damage
            // The gold multiplier shown is the product of two sources, so 1.5 times 2 gives
            // "x3.00".
            gold_from_monsters.text = "x" + (Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr).ToString("0.00"); // gold from monsters
            gold_from_bosses_and_chests.text = "x" + Mercenaries.coins_FromBossesAndChestsmltpr.ToString("0.00"); // gold from bosses and chests             

            // Click damage switches to the abbreviated form only above 10000, while heroes damage
            // and total DPS switch above 1000.
            if (STATIC_ATTR.click_damage_SHOW > 10000)
                    click_damage.text = STATIC_ATTR.double_to_string(STATIC_ATTR.click_damage_SHOW);
                else
                    click_damage.text = STATIC_ATTR.click_damage_SHOW.ToString("0");

            if (pplz.CURRENT_DPS > 1000)
                heroes_damage.text = STATIC_ATTR.double_to_string(pplz.CURRENT_DPS);
            else
                heroes_damage.text = pplz.CURRENT_DPS.ToString("0");

            if (STATIC_ATTR.total_dps_show > 1000) // if the number is higher than 1K we use the prefix
                total_dps.text = STATIC_ATTR.double_to_string(STATIC_ATTR.total_dps_show);
            else
                total_dps.text = STATIC_ATTR.total_dps_show.ToString("0"); // if the number is lower than 1k, we just set it plainly

            // ACHIEVEMENTS
            Monsters_killed.text = STATIC_ATTR.total_monsters_killed.ToString("0");
            Bosses_defeated.text = STATIC_ATTR.achvmnt_BossesDefeated.ToString("0");
            // Coin and sunstone totals, along with the maximum tap damage and soldier DPS below,
            // always use double_to_string whatever their size.
            Coins_collected.text = STATIC_ATTR.double_to_string(STATIC_ATTR.total_coins_collected);
            Sunstones_collected.text = STATIC_ATTR.double_to_string(STATIC_ATTR.achvmnt_sunstonesTotalCollected);
            Maximum_level.text = STATIC_ATTR.achvmnt_maxlevel.ToString("0");
            Maximum_tap_damage.text = STATIC_ATTR.double_to_string(STATIC_ATTR.achvmnt_TapDamageMaxAtOnce);
            Maximum_DPS_of_soldiers.text = STATIC_ATTR.double_to_string(STATIC_ATTR.achvmnt_PplDPSMax);
            Critical_hits_amount.text = STATIC_ATTR.achvmnt_CriticalHitsCount.ToString("0");
            Total_taps_on_screen.text = STATIC_ATTR.achvmnt_TapsTotal.ToString("0");
            Total_soldiers_upgrades.text = STATIC_ATTR.achvmnt_SoldiersUpgradesCount.ToString("0");
            World_restarts.text = STATIC_ATTR.achvmnt_ResetWorldCount.ToString("0");
            Tasks_completed.text = STATIC_ATTR.achvmnt_TasksComplete.ToString("0");
            Chests_opened.text = STATIC_ATTR.achvmnt_chestsOpen.ToString("0");
            Bonus_droids_catched.text = STATIC_ATTR.achvmnt_BonusesCatched.ToString("0");
            // Time in game is stored in seconds and shown in hours, so 5400 becomes "1.50".
            Hours_in_game.text = (STATIC_ATTR.achvmnt_SpendTimeInGame/3600f).ToString("0.00");
            Booms_used.text = STATIC_ATTR.achvmnt_BoomsUsed.ToString("0");
            Buffs_gained.text = STATIC_ATTR.achvmnt_FreeBoostUsed.ToString("0");
        }
    }
}
