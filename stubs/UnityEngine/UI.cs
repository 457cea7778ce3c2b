// Stands in for the Unity engine's UI components (UnityEngine.UI): plain value holders, nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Slider : Behaviour
	{
		public float value { get; set; }
	}

	public class Toggle : Behaviour
	{
		public bool isOn { get; set; }
	}

	public class Scrollbar : Behaviour
	{
		public float value { get; set; }
	}

	public class Dropdown : Behaviour
	{
		public int value { get; set; }

		// The option list is not drawn.
		public void Show() { }
		public void Hide() { }
	}
}

// Only named by a using directive; this type gives the namespace a body.
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
