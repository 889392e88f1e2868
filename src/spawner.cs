using UnityEngine;

public class spawner : MonoBehaviour {

	/// <summary>
	/// The coins of one monster on the current level, rounded up.
	/// </summary>
	public static double count_x1_reward_for_ads () {
		return System.Math.Ceiling (AllPossibleStaticShit.get_rewardonlevel_value (STATIC_ATTR.level, 1.15f));
	}

	public void instant_spawn_coins (double coins) {
		STATIC_ATTR.money += coins;
		STATIC_ATTR.total_coins_collected += coins;
	}

	public void prev_level_DO (int levels) {
		STATIC_ATTR.level = System.Math.Max (1, STATIC_ATTR.level - levels);
	}
}
