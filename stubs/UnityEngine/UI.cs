// A stand-in for Unity's UI components: only what the game's scripts call. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	// A UI button: the host sends a click only to an object that has one.
	public class Button : Behaviour
	{
	}
}
