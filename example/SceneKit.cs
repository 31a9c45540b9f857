// The host's scene tools: making objects, filling unassigned inspector fields and printing what
// the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class SceneKit
{
	/// <summary>A new object under the parent, active or not.</summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}

	public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Fills each unassigned GameObject or component field of the script with a child object named
	/// after the field (holding that component), as the scene's inspector would.
	/// </summary>
	public static T Fill<T>(T script) where T : Component
	{
		for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					continue;
				if (f.GetValue(script) is UnityEngine.Object assigned && assigned)
					continue;
				if (f.FieldType == typeof(GameObject))
					f.SetValue(script, Make(f.Name, script.transform));
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
					f.SetValue(script, Make(f.Name, script.transform).AddComponent(f.FieldType));
			}
		}
		return script;
	}

	/// <summary>
	/// The active texts, grouped by screen (the child of the root "Canvas" they sit in, else their
	/// root), one line a screen.
	/// </summary>
	public static string Screen()
	{
		var groups = new List<KeyValuePair<string, List<string>>>();
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
		{
			string text = (c as UnityEngine.UI.Text)?.text ?? (c as TextMesh)?.text;
			if (string.IsNullOrEmpty(text))
				continue;
			string screen = ScreenOf(c.transform);
			var group = groups.FirstOrDefault(g => g.Key == screen);
			if (group.Key == null)
			{
				group = new KeyValuePair<string, List<string>>(screen, new List<string>());
				groups.Add(group);
			}
			group.Value.Add(c.name + "=" + text.Replace("\n", " "));
		}
		var shown = new StringBuilder();
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null)
		{
			var open = new List<string>();
			for (int i = 0; i < canvas.transform.childCount; i++)
			{
				if (canvas.transform.GetChild(i).gameObject.activeSelf)
					open.Add(canvas.transform.GetChild(i).name);
			}
			shown.AppendLine("Screens: " + string.Join(", ", open));
		}
		foreach (var g in groups)
			shown.AppendLine("[" + g.Key + "] " + string.Join(" | ", g.Value));
		var moving = UnityEngine.Object.FindObjectsOfType<Component>().Where(c => c is Rigidbody || c is Camera).Select(c => c.name + " " + c.transform.position);
		if (moving.Any())
			shown.AppendLine("[Positions] " + string.Join(" | ", moving.Distinct()));
		return shown.ToString();
	}

	static string ScreenOf(Transform t)
	{
		while (t.parent != null && t.parent.parent != null)
			t = t.parent;
		return t.parent != null && t.parent.name == "Canvas" ? t.name : t.root.name;
	}

	/// <summary>
	/// A click: SendMessage(method, arg) on the named active object; an argument that names an
	/// object becomes its Transform or GameObject where the method takes one. Returns what went
	/// wrong, or null.
	/// </summary>
	public static string Click(string objectName, string method, string arg)
	{
		GameObject go = GameObject.Find(objectName);
		if (go == null)
			return "no active object named " + objectName;
		if (arg == null)
		{
			go.SendMessage(method);
			return null;
		}
		Type wanted = go.GetComponents<Component>().Select(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == 1)).Where(m => m != null).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
		object value = arg;
		if (wanted == typeof(Transform) || wanted == typeof(GameObject))
		{
			GameObject named = GameObject.Find(arg);
			if (named == null)
				return "no active object named " + arg;
			value = wanted == typeof(Transform) ? (object)named.transform : named;
		}
		else if (wanted != null && wanted != typeof(string) && wanted != typeof(object))
			value = Convert.ChangeType(arg, wanted, System.Globalization.CultureInfo.InvariantCulture);
		go.SendMessage(method, value);
		return null;
	}
}
