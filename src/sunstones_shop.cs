using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current sunstone balance, rebuilding the text only when the value changes.
/// </summary>
public class sunstones_shop : MonoBehaviour
{
    public Text sunstones_count;

    /// <summary>
    /// Starts at -1 so the first Update always differs from a real balance and writes the label.
    /// </summary>
    private double sunstones_current = -1f;
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (sunstones_current != STATIC_ATTR.sunstones) // we only update the text when the value changed
        {
            sunstones_current = STATIC_ATTR.sunstones;
            if (sunstones_current > 100000f)
                STATIC_ATTR.doubleToString2(sunstones_current, ref sunstones_count);
            else
                sunstones_count.text = sunstones_current.ToString("0");
        }

    }
}
