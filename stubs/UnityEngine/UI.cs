// Stand-in for Unity's UI components (UnityEngine.UI): plain state, nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }

	public class ScrollRect : Behaviour { }
}
