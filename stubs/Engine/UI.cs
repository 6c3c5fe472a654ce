// Stand-in for the game engine's UI components (UnityEngine.UI): they keep what the scripts set.
// Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour { }

	public class GraphicRaycaster : Behaviour { }

	public class CanvasScaler : Behaviour { }
}
