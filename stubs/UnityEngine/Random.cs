// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}
	}
}
