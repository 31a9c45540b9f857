// Stand-in for UnityEngine.GameObject: components, activation with the engine's messages, Find and
// SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool dontDestroy;
		/// <summary>
		/// Any string is accepted here; Unity throws when assigning a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, where Unity gives a plain Transform to
			// objects not made for UI.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
				return;
			bool was = activeInHierarchy;
			active = value;
			Host.ActiveChanged(this, was);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the required components first; on an active object Awake and OnEnable run at once.</summary>
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) || type == typeof(RectTransform))
				return transform;
			foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
			{
				if (!components.Any(c => need.type.IsInstanceOfType(c)))
					AddComponent(need.type);
			}
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (Host.hold == 0 && activeInHierarchy)
			{
				Host.Wake(component);
				if (component is Behaviour b && activeInHierarchy)
					Host.Enable(b);
			}
			return component;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Gather(this, found, includeInactive);
			return found.ToArray();
		}

		static void Gather<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children)
				Gather(child.gameObject, found, includeInactive);
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		/// <summary>Calls the method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				if (c is MonoBehaviour)
					received |= value == null ? Host.Call(c, methodName) : Host.Call(c, methodName, value);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}
}
