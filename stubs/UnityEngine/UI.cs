// Stand-in for the game engine's UI package (UnityEngine.UI): components that only hold their value.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public override string ToString () { return "text \"" + text + "\""; }
	}

	public class Slider : Component
	{
		public float value;
		public override string ToString () { return "slider " + Vector2.F (value); }
	}

	public class Image : Component
	{
		public float fillAmount = 1;
		public override string ToString () { return "fill " + Vector2.F (fillAmount); }
	}
}
