// Stand-in for UnityEngine.Vector2, with the engine's approximate equality.
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Has only subtraction, equality and printing of Unity's Vector2 members.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

		public static bool operator ==(Vector2 a, Vector2 b)
		{
			Vector2 d = a - b;
			return d.x * d.x + d.y * d.y < 9.99999944E-11f;
		}

		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}
}
