// Stand-in for UnityEngine.RectTransform: every object's transform here, so UI code finds one.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
