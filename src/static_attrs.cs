using UnityEngine;

public static class ActiveSkillPrices {
	public static double[] skills_baseprices = new double[11];
	public static void fill_skillbaseprices () { 
		for(int i =0; i < 11; i++){
			skills_baseprices[i] = AllPossibleStaticShit.get_passiveskillprice_value( i,1.15f );
		}
	}
}

public static class AllPossibleStaticShit {
	
	////////Здесь лежит много-много всяких свойственных всей игре формул

	public static double get_monsterhp_value ( float level, float basehpbase  ) {
		double monsterhp = 0;
		float monsters_hp_base = 10;
		
		// HP is 10 * base^(level+20) * 0.85; level 0 at base 1.15 gives about 139.
		monsterhp = monsters_hp_base * System.Math.Pow ( basehpbase, level+20.0f ) * 0.85f;
		return monsterhp;
	}
	public static double get_rewardonlevel_value ( float level, float basehpbase ) {
		double reward = 0;
		float monstergiftper100 = 0.07764705f;
		
		reward = monstergiftper100 * get_monsterhp_value(level, basehpbase);
		
		return reward;
	}
	
	public static double get_mercbaseprice_value ( int soldier_number, float basehpbase = 1.15f ) {
		double basepricetowerstart = 0;
		// Index 0 is treated as soldier 1, so its level is 47/80, about 0.59.
		soldier_number ++;
		basepricetowerstart = System.Math.Ceiling(get_rewardonlevel_value(soldier_number*soldier_number*47f/80f, basehpbase))*20;

		return basepricetowerstart;
	}
	
	public static double get_passiveskillprice_value ( int skill_number, float basehpbase = 1.15f ) {
		double price = 0;
		
		// Integer arithmetic: level is skill_number*50+10, so skill 0 uses level 10 and skill 1
		// level 60.
		price = System.Math.Ceiling(get_rewardonlevel_value(skill_number*500/10+10,basehpbase));
			
		return price;
	}
	public static double get_mercbasedamage_value ( int soldier_number, float basehpbase = 1.148f ){
		double mercbasedamage = 0;
		// With the default base 1.148, this is a sixtieth of the price at 1.148, not at 1.15.
		mercbasedamage = System.Math.Ceiling (get_mercbaseprice_value (soldier_number, basehpbase)/60);
		return mercbasedamage;
	}
	
	
	public static double get_tapdamageprice_value (float skill_level , float basehpbase = 1.15f){
		return 10 + System.Math.Ceiling (get_rewardonlevel_value (skill_level*4000/10000, basehpbase));
	}
	
	public static double get_tapdamage_value (float skill_level, float basehpbase = 1.148f) {
		double ret_value = 0;
		
		ret_value = System.Math.Ceiling(get_rewardonlevel_value (skill_level*4000/10000, basehpbase)/1200 + skill_level);
		return ret_value;
	}
}
