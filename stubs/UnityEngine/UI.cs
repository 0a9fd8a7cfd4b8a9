// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image, Button, Slider. They hold their
// values; nothing is drawn. The host's show/get commands read them.
namespace UnityEngine.UI
{
	public partial class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public partial class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public partial class Image : Graphic
	{
		float fill = 1f;
		public Sprite sprite;
		/// <summary>Clamped to 0..1 as in Unity.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public partial class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public partial class Button : Selectable { }

	public partial class Slider : Selectable
	{
		float current;
		public float minValue = 0f, maxValue = 1f;
		/// <summary>Clamped to minValue..maxValue as in Unity.</summary>
		public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
	}
}
