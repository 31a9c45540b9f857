// Stand-in for the renderer's side that the scripts touch. Nothing is drawn: textures are blank
// placeholders, and gizmos and GUILayout groups write a line each.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public TransparencySortMode transparencySortMode;
	}

	public enum TransparencySortMode
	{
		Default,
		Perspective,
		Orthographic
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Host.Write("Gizmos.DrawWireSphere " + center + " " + radius + " " + color);
		}
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public static class GUILayout
	{
		public static void BeginHorizontal() { Host.Write("GUILayout.BeginHorizontal"); }
		public static void EndHorizontal() { Host.Write("GUILayout.EndHorizontal"); }
		public static void BeginVertical() { Host.Write("GUILayout.BeginVertical"); }
		public static void BeginVertical(GUIStyle style) { Host.Write("GUILayout.BeginVertical " + style.name); }
		public static void EndVertical() { Host.Write("GUILayout.EndVertical"); }
	}
}
