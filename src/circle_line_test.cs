using UnityEngine;

/// <summary>
/// The ring of one skill. timer_for_tapskills drives its status; the ring draws an arc whose share of
/// the circle is the share of the cooldown passed.
/// </summary>
public class circle_line_test : MonoBehaviour {

	public enum Timerss {NOT_USE, READY, USE, CD};

	public LineRenderer lineRenderer;
	public bool tap_cooldown;
	public int timer_status;
	public bool cooldown;
	public Color color_fullcharged, color_use, color_cd;
	public int skill_index;
	public float radius = 0.5f;
	public int segments = 24;

	float share = 1f;
	bool growth = true;

	void Awake () {
		awake_now ();
	}

	public void awake_now () {
		lineRenderer = GetComponent<LineRenderer> ();
		growth = true;
	}

	void OnMouseDown () {
		if (timer_status == (int)Timerss.NOT_USE) timer_status = (int)Timerss.READY;
	}

	void Update () {
		if (growth) {
			float full_cd = timer_for_tapskills.Timers_cd_duration [skill_index] - timer_for_tapskills.skill_cd_bonus_time (skill_index);
			share = cooldown && full_cd > 0 ? 1f - timer_for_tapskills.TimersCurrent [skill_index] / full_cd : 1f;
		}
		lineRenderer.SetVertexCount (segments + 1);
		for (int i = 0; i <= segments; i++) {
			float angle = 2f * Mathf.PI * share * i / segments;
			lineRenderer.SetPosition (i, transform.position + new Vector3 (radius * Mathf.Sin (angle), radius * Mathf.Cos (angle), 0));
		}
	}

	public void stop_growth_timer () {
		growth = false;
	}
}
