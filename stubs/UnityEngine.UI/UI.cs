// Stand-in for UnityEngine.UI: the components the screens use. Nothing is drawn; the host prints
// the text of active Text components.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
	}

	public class Button : MonoBehaviour
	{
	}

	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition = 1f;
	}
}
