// Stand-in for Unity's UI: Canvas, and in UnityEngine.UI the Text, Image, Slider, Dropdown and
// Button components with the values the scripts read and write. Colours start white, alpha 1.
// Nothing is drawn.
namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic { }

	public class Slider : MonoBehaviour
	{
		public float value { get; set; }
	}

	public class Dropdown : MonoBehaviour
	{
		public int value { get; set; }
	}

	public class Button : MonoBehaviour { }
}
