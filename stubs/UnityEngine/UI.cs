// Stands in for the Unity engine's UI components (UnityEngine.UI) and UnityEvent: plain value holders, nothing is drawn.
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
		int chosen;

		// Its listeners get the new value when it changes, as the scene's On Value Changed (Int32) calls.
		public Events.UnityEvent<int> onValueChanged { get; } = new Events.UnityEvent<int>();

		public int value
		{
			get => chosen;
			set
			{
				if (value == chosen) return;
				chosen = value;
				onValueChanged.Invoke(value);
			}
		}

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

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		System.Action<T0> listeners;

		public void AddListener(System.Action<T0> call) => listeners += call;

		public void Invoke(T0 arg) => listeners?.Invoke(arg);
	}
}
