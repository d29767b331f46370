// Stand-in for Unity's UnityEngine.UI: Graphic (with the alpha a cross-fade goes to), Text, Image
// and Slider hold their values for the host to read; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// <summary>The alpha of the last CrossFadeAlpha.</summary>
		public float fadeAlpha = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => fadeAlpha = alpha;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public float preferredHeight => text.Split('\n').Length * fontSize * 1.15f;
	}

	public class Image : Graphic { }

	public class Slider : Behaviour
	{
		public float value;
	}
}
