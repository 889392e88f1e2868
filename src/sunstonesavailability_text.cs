using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides itself for good once the world has been reset at least once; until then it keeps the text
/// white.
/// </summary>
public class sunstonesavailability_text : MonoBehaviour
{
    private Text txt;

    // Use this for initialization
    void Start ()
    {
        txt = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update ()
	{
		if (STATIC_ATTR.achvmnt_ResetWorldCount > 0)
            gameObject.SetActive(false);
        if (txt.color != Color.white)
            txt.color = Color.white;
	}
}
