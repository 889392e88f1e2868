// The scene, built in code as Unity would load it: each script of src/ on its own object, with the
// inspector fields filled (blank placeholder sprites and clips with names) and children laid where
// the scripts look them up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Every object made by make, in order. At the end build activates all of them except those in
	/// hidden.
	/// </summary>
	static List<GameObject> built = new List<GameObject> ();
	static HashSet<GameObject> hidden = new HashSet<GameObject> ();

	/// <summary>
	/// Builds an object, inactive until the whole scene is built, so its fields can be filled before
	/// its Awake.
	/// </summary>
	static GameObject make (string name, GameObject parent, params Type[] components)
	{
		// Only RectTransform goes to the constructor, which uses it in place of the plain
		// Transform. Adding it later would give the object a second transform.
		var obj = new GameObject (name, components.Where (t => t == typeof(RectTransform)).ToArray ());
		// Deactivated before any script is added, because AddComponent on an active object runs
		// Awake at once, before the fields below are filled.
		obj.SetActive (false);
		if (parent != null) obj.transform.SetParent (parent.transform);
		foreach (Type type in components)
			if (type != typeof(RectTransform)) obj.AddComponent (type);
		built.Add (obj);
		return obj;
	}

	static Sprite sprite (string name) { return new Sprite { name = name }; }

	static AudioClip clip (string name) { return new AudioClip { name = name }; }

	/// <summary>Builds the scene and runs its first frame, as Unity does on loading it.</summary>
	public static void build ()
	{
		// Emptied so that a second build starts with no objects of its own.
		built.Clear ();
		hidden.Clear ();

		var sounds = make ("sound_buttons", null, typeof(AudioSource), typeof(SoundButtons));
		sounds.GetComponent<SoundButtons> ().clip = clip ("button_click");
		var buy_sound = make ("buy_sound", null, typeof(AudioSource), typeof(BuySound));
		buy_sound.GetComponent<BuySound> ().clip = clip ("buy");
		var tasks_achieves = make ("tasks_achieves", null, typeof(AudioSource), typeof(TasksAchieves));
		tasks_achieves.GetComponent<TasksAchieves> ().clip = clip ("task_complete");

		// SOLDIERS
		make ("Mercenaries", null, typeof(Mercenaries));
		// One soldier per entry of mercs_incarnation, 17 in all.
		for (int i = 0; i < Mercenaries.mercs_incarnation.Length; i++) {
			var soldier = make ("soldier_" + i, null, typeof(SpriteRenderer), typeof(MercsIncarnationsSpriteChanger));
			var changer = soldier.GetComponent<MercsIncarnationsSpriteChanger> ();
			changer.soldier_number = i;
			for (int stage = 0; stage < changer.sprites.Length; stage++) changer.sprites [stage] = sprite ("soldier_" + i + "_stage_" + stage);
			if (i == 13) {
				soldier.AddComponent<Animator> ();
				soldier.AddComponent<ppl14BlendChanger> ();
			}
		}
		make ("hero", null, typeof(Animator), typeof(click_));

		// GEMS
		var coins = make ("coin_counter", null, typeof(AudioSource), typeof(coin_counter));
		// The tag lets the object be found with FindGameObjectWithTag.
		coins.tag = "coin_counter";
		coins.transform.position = new Vector3 (-2f, 4.5f, 0);
		coins.GetComponent<coin_counter> ().coin_gain = clip ("coin_gain");
		var gem = make ("gem", null, typeof(Rigidbody2D), typeof(Collider2D), typeof(AudioSource), typeof(dropgem));
		gem.GetComponent<dropgem> ().gem_drop = clip ("gem_drop");
		make ("border", null).tag = "playscreenborders";

		// STATS
		var stats = make ("stats", null, typeof(stats_values));
		// Each public Text field of stats_values gets a child named after the field, so the text
		// can be reached by that name.
		foreach (var field in typeof(stats_values).GetFields ().Where (f => f.FieldType == typeof(Text)))
			field.SetValue (stats.GetComponent<stats_values> (), make (field.Name, stats, typeof(Text)).GetComponent<Text> ());

		// SKILLS
		var skills = make ("skill_timers", null, typeof(timer_for_tapskills));
		var timers = skills.GetComponent<timer_for_tapskills> ();
		// Ten skills. Both arrays are sized to the ten rings made below, and an array index equals
		// that ring's skill_index.
		timers.Timers = new circle_line_test[10];
		timers.skills_particles = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			var ring = make ("ring_" + i, skills, typeof(LineRenderer), typeof(circle_line_test));
			// Rings sit one unit apart along y = -3.5: ring 0 at x -4.5, ring 9 at x 4.5.
			ring.transform.position = new Vector3 (-4.5f + i, -3.5f, 0);
			timers.Timers [i] = ring.GetComponent<circle_line_test> ();
			timers.Timers [i].skill_index = i;
			timers.Timers [i].tap_cooldown = i == 6; // time travel: taps shorten its cooldown
			timers.Timers [i].color_fullcharged = new Color (1, 1, 1);
			timers.Timers [i].color_use = new Color (0, 1, 0);
			timers.Timers [i].color_cd = new Color (1, 0, 0);
			timers.skills_particles [i] = make ("particles_" + i, skills);
			hidden.Add (timers.skills_particles [i]);
		}
		make ("timetravel_anim", null, typeof(timetravel_anim_renew));

		// SUNSTONE SHOP
		var plates = new List<sunstone_plates> ();
		// Plates exist only for these indices. The object name carries the index, not the position
		// in the list, so there is a plate_15 but no plate_8.
		foreach (int index in new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 15, 22 }) {
			var plate = make ("plate_" + index, null, typeof(sunstone_plates));
			make ("title", plate, typeof(Text));
			make ("bonus", plate, typeof(Text));
			make ("icon", plate, typeof(Image));
			// The price Text sits under buy_button, which gives the path plate_N/buy_button/price.
			make ("price", make ("buy_button", plate, typeof(Image)), typeof(Text));
			var shop_plate = plate.GetComponent<sunstone_plates> ();
			shop_plate.plate_index = index;
			shop_plate.base_upgrade_price = 10;
			shop_plate.base_bonus = 1;
			plates.Add (shop_plate);
		}
		var balance = make ("sunstones", null, typeof(Text), typeof(sunstones_shop));
		balance.GetComponent<sunstones_shop> ().sunstones_count = balance.GetComponent<Text> ();
		make ("sunstone_hint", null, typeof(Text), typeof(sunstonesavailability_text));

		// TAP DAMAGE
		var shower = make ("tap_damage", null, typeof(RectTransform), typeof(tap_dmg_shower)).GetComponent<tap_dmg_shower> ();
		shower.transform.position = new Vector3 (0, 1, 0);
		foreach (string name in new string[]{ "dmg_number", "crit_dmg_number" }) {
			// Both templates are top-level and stay inactive; they are looked up by name just
			// below.
			var prefab = make (name, null, typeof(RectTransform), typeof(Text), typeof(Outline), typeof(tap_dmg_show));
			prefab.GetComponent<tap_dmg_show> ().ToColor = new Color (0, 0.5f, 0.5f, 0);
			hidden.Add (prefab);
		}
		shower.dmg_prefab = Engine.Find ("dmg_number").GetComponent<tap_dmg_show> ();
		shower.crit_dmg_prefab = Engine.Find ("crit_dmg_number").GetComponent<tap_dmg_show> ();

		// TASKS
		var spwnr = make ("spawner", null, typeof(spawner)).GetComponent<spawner> ();
		var tasks_button = make ("tasks_button", null, typeof(Image), typeof(tasks));
		var tasks = tasks_button.GetComponent<tasks> ();
		tasks.idle_sprite = sprite ("tasks_idle");
		tasks.notice_sprite = sprite ("tasks_notice");
		// One sprite per task string, so the two arrays keep the same length.
		tasks.task_sprites_nonstatic = tasks.task_strings.Select ((s, i) => sprite ("task_" + i)).ToArray ();
		tasks.scroll_view_content = make ("tasks_content", tasks_button);
		for (int i = 0; i < 3; i++) {
			var task = make ("task_" + i, tasks.scroll_view_content, typeof(tasks_plate)).GetComponent<tasks_plate> ();
			task.plate_index = i;
			task.taskForSprites = tasks;
			task.spwnr = spwnr;
			task.task_image = make ("task_image_" + i, task.gameObject, typeof(Image)).GetComponent<Image> ();
			task.task_text = make ("task_text_" + i, task.gameObject, typeof(Text)).GetComponent<Text> ();
			task.howmuch_of_howmuch = make ("task_progress_" + i, task.gameObject, typeof(Text)).GetComponent<Text> ();
			task.claim_button = make ("claim_" + i, task.gameObject, typeof(Image));
		}

		make ("timeline", null, typeof(LineRenderer), typeof(timeline));

		// GEM SHOP
		var gem_shop = make ("gem_shop", null);
		// The gem shop starts hidden. premium_plates under it is switched on at the end, but it
		// stays inactive in the hierarchy until the shop is shown.
		hidden.Add (gem_shop);
		var want = make ("want_to_buy_gems", null, typeof(want_to_buy_gems)).GetComponent<want_to_buy_gems> ();
		want.gemshop_gameobject = gem_shop;
		want.gemshop_active_button = make ("gem_shop_button", null, typeof(ButtonMenuNavigation)).GetComponent<ButtonMenuNavigation> ();
		want.gemshop_active_button.menu = gem_shop;
		want.ContentPremPlates = make ("premium_plates", gem_shop, typeof(RectTransform)).GetComponent<RectTransform> ();
		want.spwnr = spwnr;

		// WARNINGS
		var warnings = make ("warnings", null, typeof(warning_bgexit)).GetComponent<warning_bgexit> ();
		warnings.AnotherTry = make ("AnotherTry", warnings.gameObject);
		warnings.NoHeartsLeft = make ("NoHeartsLeft", warnings.gameObject);
		// AnotherTry starts shown and NoHeartsLeft hidden.
		hidden.Add (warnings.NoHeartsLeft);
		var always = make ("always_continue", null, typeof(Image), typeof(warning_alwayscontinue)).GetComponent<warning_alwayscontinue> ();
		always.checked_ = sprite ("checked");
		always.uncheked_ = sprite ("unchecked");
		always.checkboxek = always.GetComponent<Image> ();
		var tips = make ("tips", null, typeof(Image), typeof(warning_tip)).GetComponent<warning_tip> ();
		tips.checked_ = sprite ("checked");
		tips.uncheked_ = sprite ("unchecked");
		tips.txt = make ("tips_label", tips.gameObject, typeof(Text)).GetComponent<Text> ();

		var saver = make ("plates_event_agregator", null, typeof(plates_event_agregator)).GetComponent<plates_event_agregator> ();
		saver.plates = plates.ToArray ();
		saver.timers = timers;

		// Activation comes last, so every script's Awake and OnEnable run with all fields set and
		// every object it may look up already present. Children were made inactive too, so each
		// one wakes at its own turn in this loop, not with its parent.
		foreach (GameObject obj in built)
			if (!hidden.Contains (obj)) obj.SetActive (true);
		// A zero-length first frame.
		Engine.Frame (0);
	}
}
