using UnityEngine;

public class MercsIncarnationsSpriteChanger : MonoBehaviour {

	
	SpriteRenderer spriterenderer;
	public Sprite[] sprites = new Sprite[5];

	public int soldier_number;
	// Use this for initialization
	void Start () {
		spriterenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The stage must be 0 to 4 to index sprites; comparing first avoids reassigning every
		// frame.
		if(spriterenderer.sprite!=sprites[Mercenaries.mercs_incarnation[soldier_number]]) {
			spriterenderer.sprite = sprites[Mercenaries.mercs_incarnation[soldier_number]];
		}
	}
}
