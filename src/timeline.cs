/*
 * Draws a LineRenderer bar that times a 30-second countdown: point 0 stays at start_coord_x while
 * point 1 slides from end_coord_x towards it as time runs out.
 */
using UnityEngine;

public class timeline : MonoBehaviour {
	public float time = 30;
	private float base_x = 4.75f, all_time;
	public static float start_coord_x = 0; // based on rogue_game
	public static float end_coord_x; // based on rogue_game
	private LineRenderer line;

	/// <summary>
	/// Copies of the static coordinates, used to notice when start_coord_x has been moved.
	/// </summary>
	public float start_x, end_x;
	private float _fulltime; //don't touch
	private Vector3 new_coord;
	private float tmp_new_x;

	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer> ();
		all_time = time;
		end_coord_x = start_coord_x - base_x; // the bar starts base_x long, left of start_coord_x
		line.SetPosition (0, new Vector3 (start_coord_x, -2.3f, 0));
		line.SetPosition (1, new Vector3 (end_coord_x, -2.3f, 0));
		start_x = start_coord_x;
		end_x = end_coord_x;
	}
	
	// Update is called once per frame
	void Update () {
		if (start_x != start_coord_x) {
			line.SetPosition (0, new Vector3 (start_coord_x, -2.3f, 0));
			line.SetPosition (1, new Vector3 (end_coord_x, -2.3f, 0));
			start_x = start_coord_x;
			end_x = end_coord_x;
		}

		time -= Time.deltaTime;
		// Example: with start 0, end -4.75 and 15 of 30 seconds left, the point sits at -2.375. At
		// 0 seconds or less the range test fails, and point 1 snaps to start.
		tmp_new_x = end_coord_x - (end_coord_x - start_coord_x) * (1 - time / all_time);

		if (tmp_new_x >= end_coord_x && tmp_new_x < start_coord_x) {
			new_coord = new Vector3 (tmp_new_x, -2.3f, 0);
			line.SetPosition (1, new_coord);
		} else {
			line.SetPosition (1, new Vector3 (start_coord_x, -2.3f, 0));
		}
	}

	public void new_timeline() {
		time = 30f;
		all_time = time;
	}
}
