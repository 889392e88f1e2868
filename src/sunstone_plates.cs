using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// One shop plate that sells a permanent upgrade for sunstones; plate_index selects which static
/// level it reads and writes, and the price grows exponentially with that level.
/// </summary>
public class sunstone_plates : MonoBehaviour
{
    public int plate_index; // 0=tap damage, 1=ppl dmg, 2=crit dmg, 3=gold from mobs, 4=chest chance, 5=less boss hp, 6=hearts maximum, 7-14 skill durations, 15-21 skill cooldowns, 22 StartLevelAfterReborn

    private Text current_bonus_text;
    private Text price_text;

    public double base_upgrade_price; // base price, for the determination of exponent factor. price builds up exponentially
    public double base_bonus; // permanent bonus for one plate

    // SETTERS GETTERS
    public int skill_level
    {
        get {
            switch(plate_index)
            {
                case 0: return STATIC_ATTR.sunstone_tap_damage_level;
                case 1: return STATIC_ATTR.sunstone_ppl_damage_level;
                case 2: return STATIC_ATTR.sunstone_crit_damage_level;
                case 3: return STATIC_ATTR.sunstone_coin_drop_level;
                case 4: return STATIC_ATTR.sunstone_chest_chance_level;
                case 5: return STATIC_ATTR.sunstone_less_bosshp_level;
                case 6: return STATIC_ATTR.sunstone_hearts_maximum_bonus;

                case 7: return STATIC_ATTR.sunstone_duration_smash_level;
                case 8: return STATIC_ATTR.sunstone_duration_vorpalsword_level;
                case 9: return STATIC_ATTR.sunstone_duration_call2arms_level;
                case 10: return STATIC_ATTR.sunstone_duration_rainOfBlades_level;
                case 11: return STATIC_ATTR.sunstone_duration_rainOfGold_level;
                case 12: return STATIC_ATTR.sunstone_duration_cashMagnet_level;
                case 13: return STATIC_ATTR.sunstone_duration_fury_level;
                case 14: return STATIC_ATTR.sunstone_duration_bannerOfLight_level;

                case 15: return STATIC_ATTR.sunstone_cooldown_smash_level;
                case 16: return STATIC_ATTR.sunstone_cooldown_vorpalsword_level;
                case 17: return STATIC_ATTR.sunstone_cooldown_call2arms_level;
                case 18: return STATIC_ATTR.sunstone_cooldown_rainOfBlades_level;
                case 19: return STATIC_ATTR.sunstone_cooldown_wrathOfSky_level;
                case 20: return STATIC_ATTR.sunstone_cooldown_rainOfGold_level;
                case 21: return STATIC_ATTR.sunstone_cooldown_cashMagnet_level;

                case 22: return STATIC_ATTR.sunstone_startlevelafterreborn_level;

                default: return 0;
            }
        }
        set
        {
            switch (plate_index)
            {
                case 0: STATIC_ATTR.sunstone_tap_damage_level = value; break;
                case 1: STATIC_ATTR.sunstone_ppl_damage_level = value; break;
                case 2: STATIC_ATTR.sunstone_crit_damage_level = value; break;
                case 3: STATIC_ATTR.sunstone_coin_drop_level = value; break;
                case 4: STATIC_ATTR.sunstone_chest_chance_level = value; break;
                case 5: STATIC_ATTR.sunstone_less_bosshp_level = value; break;
                case 6: STATIC_ATTR.sunstone_hearts_maximum_bonus = value; break;

                case 7: STATIC_ATTR.sunstone_duration_smash_level = value; break;
                case 8: STATIC_ATTR.sunstone_duration_vorpalsword_level = value; break;
                case 9: STATIC_ATTR.sunstone_duration_call2arms_level = value; break;
                case 10: STATIC_ATTR.sunstone_duration_rainOfBlades_level = value; break;
                case 11: STATIC_ATTR.sunstone_duration_rainOfGold_level = value; break;
                case 12: STATIC_ATTR.sunstone_duration_cashMagnet_level = value; break;
                case 13: STATIC_ATTR.sunstone_duration_fury_level = value; break;
                case 14: STATIC_ATTR.sunstone_duration_bannerOfLight_level = value; break;

                case 15: STATIC_ATTR.sunstone_cooldown_smash_level = value; break;
                case 16: STATIC_ATTR.sunstone_cooldown_vorpalsword_level = value; break;
                case 17: STATIC_ATTR.sunstone_cooldown_call2arms_level = value; break;
                case 18: STATIC_ATTR.sunstone_cooldown_rainOfBlades_level = value; break;
                case 19: STATIC_ATTR.sunstone_cooldown_wrathOfSky_level = value; break;
                case 20: STATIC_ATTR.sunstone_cooldown_rainOfGold_level = value; break;
                case 21: STATIC_ATTR.sunstone_cooldown_cashMagnet_level = value; break;

                case 22: STATIC_ATTR.sunstone_startlevelafterreborn_level = value; break;

            }
        }
    }

    private double price_of_next_upgrade;

    // Use this for initialization
    private int prev_skill_level = -1;
    void Start ()
    {
        current_bonus_text = gameObject.transform.GetChild(1).GetComponent<Text>();
        price_text = gameObject.transform.GetChild(3).GetChild(0).GetComponent<Text>();

        // The level lives in static state that other code can change, so price and texts are
        // recomputed only when it differs from the last seen value.
        if (prev_skill_level != skill_level)
        {
            prev_skill_level = skill_level;
            price_of_next_upgrade = Math.Round(countPriceOfNextUpgrade(), MidpointRounding.AwayFromZero); // charged as shown
            update_price_text();
            update_current_bonus_text();
        }
    }

    /// <summary>
    /// Polls every frame so a level changed elsewhere, such as by a reset, is reflected on the
    /// plate without a purchase.
    /// </summary>
    void Update() // this one takes into account the vorpal sword after reset and stuff like that
    {
        if (prev_skill_level != skill_level)
        {
            prev_skill_level = skill_level;
            price_of_next_upgrade = Math.Round(countPriceOfNextUpgrade(), MidpointRounding.AwayFromZero); // charged as shown
            update_price_text();
            update_current_bonus_text();
        }
    }

    /// <summary>
    /// Price is base_upgrade_price times expFACTOR raised to the current level, where expFACTOR is
    /// chosen so that after "exponent" levels the price reaches the reward value of a target level.
    /// Example: with base 10, target value 10000 and exponent 1000, expFACTOR is 1000^(1/1000),
    /// about 1.0069, so level 1000 costs about 10000.
    /// </summary>
    private double countPriceOfNextUpgrade()
    {
        int skill_base = 0, skill_cd = 0;

        switch(plate_index)
        {
            case 0: // tap dmg
                // WE COUNT TOTAL NUMBER GIVEN THE PRICE OF THE LAST AFFORDABLE PLATES
                double exponent_for_sunstonplates_0 = 1000; // we are setting base for our exponent right here
                double expFACTOR_0 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_0);
                return base_upgrade_price * Math.Pow(expFACTOR_0, skill_level); // this gives our next line's price                

            case 1: // ppl dmg
                double exponent_for_sunstonplates_1 = 1000;
                double expFACTOR_1 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_1);
                return base_upgrade_price * Math.Pow(expFACTOR_1, skill_level); // this gives our next line's price

            case 2: // critical damage
                double exponent_for_sunstonplates_2 = 1000;
                double expFACTOR_2 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_2);
                return base_upgrade_price * Math.Pow(expFACTOR_2, skill_level); // this gives our next line's price

            case 3: // gold from mobs
                double exponent_for_sunstonplates_3 = 1000;
                double expFACTOR_3 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_3);
                return base_upgrade_price * Math.Pow(expFACTOR_3, skill_level); // this gives our next line's price

            case 4: // chest spawn chance. MAX HAS TO BE sunstone_chest_chance_level < 50
                double exponent_for_sunstonplates_4 = 500;
                double expFACTOR_4 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4500, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_4);
                return base_upgrade_price * Math.Pow(expFACTOR_4, skill_level); // this gives our next line's price

            case 5: // less boss hp. MAX HAS TO BE sunstone_less_bosshp_level < 50 
                // A smaller exponent makes the curve steeper; here the target price is reached at
                // level 50, which matches the purchase cap.
                double exponent_for_sunstonplates_5 = 50; // there's only max 50 levels
                double expFACTOR_5 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_5);
                return base_upgrade_price * Math.Pow(expFACTOR_5, skill_level); // this gives our next line's price

            case 6: // hearts. MAX HAS TO BE sunstone_hearts_maximum_bonus < 9
                // The target price is reached at level 9, the cap for this plate.
                double exponent_for_sunstonplates_6 = 9; // there's only max 9 levels
                double expFACTOR_6 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(3500, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_6);
                return base_upgrade_price * Math.Pow(expFACTOR_6, skill_level); // this gives our next line's price

            // Duration plates scale their curve by the base skill duration times 10, so skills
            // with longer base timers get flatter price curves.
            case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: // skill durations
                switch(plate_index)
                {
                    case 7: skill_base = timer_for_tapskills.Timers_duration[2]; break;
                    case 8: skill_base = timer_for_tapskills.Timers_duration[1]; break;
                    case 9: skill_base = timer_for_tapskills.Timers_duration[3]; break;
                    case 10: skill_base = timer_for_tapskills.Timers_duration[0]; break;
                    case 11: skill_base = timer_for_tapskills.Timers_duration[9]; break;
                    case 12: skill_base = timer_for_tapskills.Timers_duration[5]; break;
                    case 13: skill_base = timer_for_tapskills.Timers_duration[7]; break;
                    case 14: skill_base = timer_for_tapskills.Timers_duration[8]; break;
                    default: break;
                }

                // If the looked-up duration is 0 the exponent is 0 and 1/0 becomes infinity, so
                // the factor and price are no longer finite.
                double exponent_for_sunstonplates_7_14 = skill_base * 10;
                double expFACTOR_7_14 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4500, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_7_14);
                return base_upgrade_price * Math.Pow(expFACTOR_7_14, skill_level); // this gives our next line's price
            
            case 15: case 16: case 17: case 18: case 19: case 20: case 21: // skill cooldowns
                switch (plate_index)
                {
                    case 15: skill_cd = timer_for_tapskills.Timers_cd_duration[2]; break;
                    case 16: skill_cd = timer_for_tapskills.Timers_cd_duration[1]; break;
                    case 17: skill_cd = timer_for_tapskills.Timers_cd_duration[3]; break;
                    case 18: skill_cd = timer_for_tapskills.Timers_cd_duration[0]; break;
                    case 19: skill_cd = timer_for_tapskills.Timers_cd_duration[4]; break;
                    case 20: skill_cd = timer_for_tapskills.Timers_cd_duration[9]; break;
                    case 21: skill_cd = timer_for_tapskills.Timers_cd_duration[5]; break;
                    default: break;
                }
                // Cooldown plates use 0.7 times the base cooldown as the exponent, e.g. a 600
                // second cooldown reaches the target price at level 420.
                double exponent_for_sunstonplates_15_21 = skill_cd * 0.7;
                double expFACTOR_15_21 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_15_21);
                return base_upgrade_price * Math.Pow(expFACTOR_15_21, skill_level); // this gives our next line's price

            case 22: // start level after reset
                double exponent_for_sunstonplates_22 = 700;
                double expFACTOR_22 = Math.Pow((AllPossibleStaticShit.get_rewardonlevel_value(4000, 1.15f) / base_upgrade_price), 1 / exponent_for_sunstonplates_22);
                return base_upgrade_price * Math.Pow(expFACTOR_22, skill_level); // this gives our next line's price

            default:
                return base_upgrade_price * Math.Pow(7.77f, skill_level); // this is standart exponential curve, just so i have a default value
        }
    }

    



    // BUTTON BUY SKILL
    public void buy_skill()
    {
        // Plates 5 and 6 stop selling at their caps and only play the click sound; every other
        // plate has no cap here.
        switch(plate_index)
        {
            case 5: // lower boss hp, limit 50, after which we stop increasing the price
                if (skill_level < 50) buyNext();
                else
                    STATIC_ATTR.SoundButtons.play_AnyButtonClick();
                break;

            case 6: // hearts maximum, limit 9, after which we stop increasing the price
                if (skill_level < 9)
                    buyNext();
                else
                    STATIC_ATTR.SoundButtons.play_AnyButtonClick();
                break;

            default:
                buyNext();
                break;
        }
        // Marks state as needing a save even when nothing was bought.
        plates_event_agregator.saveflag = 1;

    }

    private void update_current_bonus_text()
    {
        switch(plate_index)
        {
            // The 0.1 added before formatting nudges values such as 4.9999 up so rounding does not
            // show one less than intended.
            case 0: current_bonus_text.text = "+" + STATIC_ATTR.double_to_string((STATIC_ATTR.sunstone_tap_damage_mltpr - 1f) * 100f + 0.1f) + "%"; break;
            case 1: current_bonus_text.text = "+" + STATIC_ATTR.double_to_string((STATIC_ATTR.sunstone_ppl_damage_mltpr - 1f) * 100f + 0.1f) + "%"; break;
            case 2: current_bonus_text.text = "+" + STATIC_ATTR.double_to_string(skill_level * base_bonus + 0.1f) + "%"; break; // critical damage
            case 3: current_bonus_text.text = "+" + STATIC_ATTR.double_to_string(skill_level * base_bonus + 0.1f) + "%"; break;
            case 4: current_bonus_text.text = "+" + (skill_level * base_bonus + 0.1f).ToString("0") + "%"; break;
            // Level times base_bonus is shown as a percent cut, so level 20 with base_bonus 1
            // shows "-20%".
            case 5: current_bonus_text.text = "-" + (skill_level * base_bonus + 0.1f).ToString("0") + "%"; break; // sunstone_less_bosshp_level is [0..50], used as a percent reduction of hp of the enemy
            case 6: current_bonus_text.text = "+" + (skill_level * base_bonus + 0.1f).ToString("0"); break;
            case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: // skill durations: each level stretches the timer by base_bonus seconds
                // Singular "second" is used for levels 0 and 1, plural from level 2 upward.
                if (skill_level > 1)
                    current_bonus_text.text = "+" + (skill_level * base_bonus + 0.1f).ToString("0") + " seconds";
                else
                    current_bonus_text.text = "+" + (skill_level * base_bonus + 0.1f).ToString("0") + " second";
                break;
            case 15: case 16: case 17: case 18: case 19: case 20: case 21: // skill cooldowns: each level shortens the cooldown by base_bonus seconds
                if (skill_level > 1)
                    current_bonus_text.text = "-" + (skill_level * base_bonus + 0.1f).ToString("0") + " seconds";
                else
                    current_bonus_text.text = "-" + (skill_level * base_bonus + 0.1f).ToString("0") + " second";
                break;
            case 22: current_bonus_text.text = "+" + (skill_level * base_bonus + 0.1f).ToString("0") + " to start level after reborn"; break;
        }
    }

    private void update_price_text()
    {
        switch(plate_index)
        {
            case 0: case 1: case 2: case 3: case 4: // tap dmg, ppl dmg, crit dmg, gold from mobs, chests spawn
                priceText();
                break;

            // At the cap the price label is cleared to match buy_skill refusing further purchases.
            case 5: // lower boss hp, limit 50, after which we stop increasing the price
                if (skill_level < 50)
                    priceText();
                else
                    priceEmpty();
                break;

            case 6: // unlock hearts, limit 9, after which we stop increasing the price
                if (skill_level < 9)
                    priceText();
                else
                    priceEmpty();
                break;

            case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: // skill duration level, no limit
            case 15: case 16: case 17: case 18: case 19: case 20: case 21: // skill cooldown level, no limit
            case 22: // start level after reborn level, no limit
                priceText();
                break;
        }
    }

    private void priceText()
    {
        // Prices above 100000 use the abbreviated format; smaller prices are shown as whole
        // numbers.
        if (price_of_next_upgrade > 100000f)
            price_text.text = STATIC_ATTR.double_to_string(price_of_next_upgrade);
        else
            price_text.text = price_of_next_upgrade.ToString("0");
    }

    private void priceEmpty()
    {
        price_text.text = string.Empty;   
    }

    private void buyNext()
    { 
        // The purchase goes through only when the balance covers the full price; an equal balance
        // is enough and leaves zero.
        if (STATIC_ATTR.sunstones - price_of_next_upgrade >= 0)
        {
            STATIC_ATTR.sunstones -= price_of_next_upgrade; // the plate's price is recounted in Update once the level changes
            // The new price is not computed here; Update sees the level change on the next frame
            // and recomputes price and labels.
            skill_level += 1;// just add 1, so it recounts everything else itself, everything that was already affordble, stays at the same price
            STATIC_ATTR.BuySound.Play_BuySound();
        }
        else
        {
            STATIC_ATTR.SoundButtons.play_AnyButtonClick();
        }
    }

}
