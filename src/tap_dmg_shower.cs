/*
 * Spawns pooled floating damage numbers under this RectTransform. Start publishes its position as
 * tap_dmg_show.base_position, which each number reads when it is enabled, so Start must run before
 * any number spawns. Both generators also raise the max tap damage achievement.
 */
using UnityEngine;
using UnityEngine.UI;

public class tap_dmg_shower : MonoBehaviour
{
    private RectTransform recttrans;

    public tap_dmg_show dmg_prefab;
    private tap_dmg_show dmg_instance;

    public tap_dmg_show crit_dmg_prefab;
    private tap_dmg_show crit_dmg_instance;

    void Start ()
    {
        recttrans = GetComponent<RectTransform>(); // we take instance transform of our object on which script is hanged
        tap_dmg_show.base_position = recttrans.position;
    }
	
	void Update () {
		
	}

    public void generate_damage_text(double dmg)
    {
        dmg_instance = dmg_prefab.Spawn(recttrans.position, recttrans.rotation);
        dmg_instance.recttrans.SetParent(recttrans, false);
        // Parenting with worldPositionStays false keeps the instance's local values, so scale is
        // then set explicitly to base_localscale.
        dmg_instance.recttrans.localScale = tap_dmg_show.base_localscale;
        dmg_instance.damage = dmg;
        check_maxcritatonce_achiev(dmg);
    }

    public void generate_crit_damage_text(double dmg)
    {
        crit_dmg_instance = crit_dmg_prefab.Spawn(recttrans.position, recttrans.rotation);
        crit_dmg_instance.recttrans.SetParent(recttrans, false);
        crit_dmg_instance.recttrans.localScale = tap_dmg_show.base_localscale;
        crit_dmg_instance.damage = dmg;
        check_maxcritatonce_achiev(dmg);
    }

    private void check_maxcritatonce_achiev(double damage)
    {
        // Only a strictly larger hit replaces the record, and normal and crit hits share the same
        // record.
        if (damage > STATIC_ATTR.achvmnt_TapDamageMaxAtOnce)
            STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = damage;
    }
}
