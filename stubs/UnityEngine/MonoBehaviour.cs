// Stand-in for UnityEngine.MonoBehaviour: Invoke and coroutines on the host's frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.AddInvoke(this, methodName, time);
		}

		/// <summary>Runs the routine to its first yield at once; `yield return null` resumes it next frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.AddCoroutine(this, routine);
			return new Coroutine();
		}
	}

	public sealed class Coroutine
	{
	}
}
