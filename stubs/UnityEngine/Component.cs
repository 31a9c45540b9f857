// Stand-in for UnityEngine.Component: the part of an object that scripts reach it through.
namespace UnityEngine
{
	/// <summary>
	/// A component's tag, name, lookups and messages all go through its GameObject.
	/// </summary>
	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public bool CompareTag(string value)
		{
			return gameObject.CompareTag(value);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}
}
