using UnityEngine;
using UnityEngine.UI;
public class warning_tip : MonoBehaviour {
	Image img;
	public Sprite checked_, uncheked_;
	public Text txt;
	// Use this for initialization
	void Start () {
		img = GetComponent<Image> ();
		set_text();
	}
	
	// Update is called once per frame
	void Update () {
		check_or_change (); // хоть сейв и проходит раньше апдейта, первое значение свойства считывается с инспектора!
	}

	/// <summary>
	/// Turning tips off at max_level also sets just_ucheck_show_warnings_flag. Below max_level it
	/// leaves that flag as it is. Turning tips on clears it.
	/// </summary>
	public void WarningTipsOnOFF () {
		if (STATIC_ATTR.show_warnings_flag == 1) {
			STATIC_ATTR.show_warnings_flag = 0;
			if (STATIC_ATTR.level == STATIC_ATTR.max_level)
				STATIC_ATTR.just_ucheck_show_warnings_flag = 1;
		} else {
			STATIC_ATTR.show_warnings_flag = 1;
			STATIC_ATTR.just_ucheck_show_warnings_flag = 0;
		}
	}

	/// <summary>
	/// The sprite and text change only when the flag and sprite disagree. Flags other than 0 and 1
	/// change nothing.
	/// </summary>
	void check_or_change () {
		if (STATIC_ATTR.show_warnings_flag == 1 && img.sprite != checked_) {
			img.sprite = checked_;
			set_text();
		}
		if (STATIC_ATTR.show_warnings_flag == 0 && img.sprite != uncheked_) {
			img.sprite = uncheked_;
			set_text();
		}
	}

	void set_text () {
		if (STATIC_ATTR.show_warnings_flag == 1) txt.text = "Tips: ON";
		else if (STATIC_ATTR.show_warnings_flag == 0) txt.text = "Tips: OFF";
	}
}
