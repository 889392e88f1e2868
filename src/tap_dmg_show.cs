using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One floating damage number taken from a pool; it drifts toward a point above the spawn centre
/// while fading to ToColor, then returns to the pool after full_life_time seconds.
/// </summary>
public class tap_dmg_show : MonoBehaviour
{
    public Transform trans;
    public double damage;
    public static Vector2 base_position; // this is the center of where we generate text, so a point in the middle
    private Vector2 new_position;
    public static Vector3 base_localscale = new Vector3(1f, 1f, 1f);
    private Color base_color;
    private Color outline_base_color;
    public Color ToColor;

    private Text txt;
    public RectTransform recttrans;
    private Outline outln;

    private float speed;
    private float life_time_left = 1f;
    private float full_life_time;

    void Awake()
    { 
        trans = GetComponent<Transform>();
        txt = GetComponent<Text>();
        recttrans = GetComponent<RectTransform>();
        outln = GetComponent<Outline>();

        // Remembers the starting lifetime and colours so each reuse from the pool can interpolate
        // from the same values.
        full_life_time = life_time_left;
        base_color = txt.color;
        outline_base_color = outln.effectColor;
    }


    void OnEnable ()
    {
        // Each spawn picks a target up to 27 units left or right and 77 units above the shared
        // centre, so numbers from rapid taps do not stack.
        new_position = new Vector2(base_position.x + UnityEngine.Random.Range(-27f, 27f), base_position.y + 77f);
    }
	
	void FixedUpdate ()
    {
        if (damage > 0) // if damage is 0 we dont paste any numbers
        {
            if (damage > 1000) // abbreviations are only used for bigger numbers
                txt.text = STATIC_ATTR.double_to_string(damage);
            else
                txt.text = damage.ToString("0"); // if the number is lower than 1k, we just set it plainly
            damage = 0; // but when we apply text from this var to screen, we delete value on damage so we dont do it next time, and ONLY on this next time text appears form stats_script
        }

        // Progress runs from 0 at spawn to 1 at expiry, so speed falls from 6.3 to 0 while the
        // colours blend fully into ToColor.
        speed = Mathf.Lerp(6.3f, 0f, (full_life_time - life_time_left) / full_life_time); // making speed change from 6.3 to 0
        txt.color = Color.Lerp(base_color, ToColor, (full_life_time - life_time_left) / full_life_time); // or from our x color to our teal color
        outln.effectColor = Color.Lerp(outline_base_color, ToColor, (full_life_time - life_time_left) / full_life_time); // or from our x color to our teal color
        float step = speed * Time.deltaTime; // calculate distance to move
        if (life_time_left > 0f) life_time_left -= Time.deltaTime;
        else
        {
            // The lifetime is restored before recycling so the next spawn of this object starts a
            // full fade.
            life_time_left = full_life_time;
            gameObject.Recycle();
        }
        recttrans.position = Vector2.MoveTowards(recttrans.position, new_position, step);
    }
    
}
