// Stand-in for Unity's UI components (UnityEngine.UI: Text, Image, Outline): they keep what is set
// on them so it can be read back; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Outline : Behaviour
	{
		public Color effectColor = new Color (0, 0, 0, 0.5f);
	}
}
