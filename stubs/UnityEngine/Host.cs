// Stand-in for the Unity engine's player loop (there is no engine here): the host's side of it.
// The example and the tests drive it: they register scene builders, load a scene, run frames,
// give input and read the lines the engine and the other stand-ins write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		public static List<string> Log = new List<string>();
		public static bool Echo = true;
		// When set, each frame takes at least its 20 ms of wall-clock time, so DateTime.Now keeps pace.
		public static bool RealTime;
		public static bool QuitRequested;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static int hold;
		internal static string activeScene = "";
		internal static string pendingScene;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Object> pendingDestroy = new List<Object>();
		static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static List<Action> posted = new List<Action>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Write(string line)
		{
			Log.Add(line);
			if (Echo)
				Console.WriteLine(line);
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		internal static bool HasScene(string name)
		{
			return scenes.ContainsKey(name);
		}

		/// <summary>
		/// Unloads every object not kept by DontDestroyOnLoad, runs the scene's builder with Awake and
		/// OnEnable held back, then runs them for the new objects in creation order.
		/// </summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			var unload = objects.Where(go => !go.transform.root.gameObject.dontDestroy).ToList();
			DestroyNow(unload);
			activeScene = name;
			int first = objects.Count;
			hold++;
			try
			{
				scenes[name]();
			}
			finally
			{
				hold--;
			}
			foreach (GameObject go in objects.Skip(first).ToList())
			{
				if (go.activeInHierarchy)
					ActivateSelf(go);
			}
			FlushDestroys();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++)
				Frame();
		}

		/// <summary>
		/// Unity runs FixedUpdate before Update, zero or more times a frame at a fixed step. Here
		/// it runs once, after Update, posted actions, invokes and coroutines, and both it and
		/// physics are skipped while timeScale is 0.
		/// </summary>
		public static void Frame()
		{
			DateTime began = DateTime.Now;
			Time.BeginFrame();
			Input.BeginFrame();
			List<Action> due = posted;
			posted = new List<Action>();
			foreach (Behaviour b in LiveBehaviours())
			{
				if (!b.started && b.live)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Broadcast("Update");
			foreach (Action action in due)
				Run(action);
			RunInvokes();
			RunCoroutines();
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				StepPhysics(Time.deltaTime);
			}
			Broadcast("LateUpdate");
			Input.EndFrame();
			if (pendingScene != null)
				LoadScene(pendingScene);
			FlushDestroys();
			if (RealTime)
			{
				int left = 20 - (int)(DateTime.Now - began).TotalMilliseconds;
				if (left > 0)
					Thread.Sleep(left);
			}
		}

		/// <summary>
		/// Drops every object without messages and resets time, input, scheduled calls and the
		/// in-memory PlayerPrefs (which reload from the file on the next read).
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			coroutines.Clear();
			posted.Clear();
			touching.Clear();
			pendingScene = null;
			activeScene = "";
			hold = 0;
			QuitRequested = false;
			Log.Clear();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reset();
		}

		/// <summary>Runs the action in the next frame, after Update: how the stand-ins answer like a network service.</summary>
		public static void NextFrame(Action action)
		{
			posted.Add(action);
		}

		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		/// <summary>Runs OnDrawGizmos on every active behaviour, as the editor's scene view does.</summary>
		public static void DrawGizmos()
		{
			foreach (Behaviour b in LiveBehaviours())
			{
				if (b.live)
					Call(b, "OnDrawGizmos");
			}
		}

		static void Broadcast(string method)
		{
			foreach (Behaviour b in LiveBehaviours())
			{
				if (b.live && b.started)
					Call(b, method);
			}
		}

		static List<Behaviour> LiveBehaviours()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (c is Behaviour b && b.live)
						list.Add(b);
				}
			}
			return list;
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			}
			methods[(type, name, args)] = found;
			return found;
		}

		internal static bool Call(Component target, string method)
		{
			return Send(target, method, null, false);
		}

		internal static bool Call(Component target, string method, object arg)
		{
			return Send(target, method, arg, true);
		}

		/// <summary>Calls a message by name; an exception in it is logged and the frame goes on, as in the engine.</summary>
		static bool Send(Component target, string method, object arg, bool withArg)
		{
			if (target.destroyed)
				return false;
			MethodInfo m = FindMethod(target.GetType(), method, withArg ? 1 : 0);
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, withArg ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		internal static void LogException(Exception e)
		{
			// Logs the type, message and only the first stack-trace line; Unity's console keeps
			// the whole trace.
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Write(e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static void Wake(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			if (c is Behaviour)
				Call(c, "Awake");
		}

		internal static void Enable(Behaviour b)
		{
			if (b.live || !b.enabled || b.destroyed)
				return;
			b.live = true;
			Call(b, "OnEnable");
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.live)
				return;
			b.live = false;
			Call(b, "OnDisable");
		}

		internal static void ActivateSelf(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!go.activeInHierarchy)
					return;
				Wake(c);
				if (c is Behaviour b && go.activeInHierarchy)
					Enable(b);
			}
		}

		internal static void Activate(GameObject go)
		{
			ActivateSelf(go);
			foreach (Transform child in go.transform.children.ToList())
			{
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				if (c is Behaviour b)
					Disable(b);
			}
			foreach (Transform child in go.transform.children.ToList())
				Deactivate(child.gameObject);
		}

		/// <summary>
		/// Runs the messages of an object whose activeInHierarchy may have changed from was.
		/// </summary>
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (hold > 0 || was == now)
				return;
			if (now)
				Activate(go);
			else
				Deactivate(go);
		}

		internal static void Destroy(Object target)
		{
			if (!pendingDestroy.Contains(target))
				pendingDestroy.Add(target);
		}

		static void FlushDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object target = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (target.destroyed)
					continue;
				if (target is GameObject go)
					DestroyNow(new List<GameObject> { go });
				else if (target is Component c && !(c is Transform))
				{
					if (c is Behaviour b)
						Disable(b);
					if (c.awoken)
						Call(c, "OnDestroy");
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		/// <summary>OnDisable for all the objects first, then OnDestroy, then they are gone.</summary>
		static void DestroyNow(List<GameObject> roots)
		{
			var all = new List<GameObject>();
			foreach (GameObject root in roots)
				Collect(root, all);
			foreach (GameObject go in all)
			{
				foreach (Component c in go.components.ToList())
				{
					if (c is Behaviour b)
						Disable(b);
				}
			}
			foreach (GameObject go in all)
			{
				foreach (Component c in go.components.ToList())
				{
					if (c.awoken)
						Call(c, "OnDestroy");
				}
			}
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
				objects.Remove(go);
				Transform parent = go.transform.parent;
				if (parent != null && !parent.gameObject.destroyed)
					parent.children.Remove(go.transform);
			}
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			if (go.destroyed || into.Contains(go))
				return;
			into.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, into);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add((owner, method, Time.time + delay));
		}

		static void RunInvokes()
		{
			foreach (var due in invokes.Where(i => i.due <= Time.time + 0.0001f).ToList())
			{
				invokes.Remove(due);
				if (!due.owner.destroyed)
					Call(due.owner, due.method);
			}
		}

		internal static void AddCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (Step(routine))
				coroutines.Add((owner, routine));
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToList())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(co);
					continue;
				}
				if (!Step(co.routine))
					coroutines.Remove(co);
			}
		}

		static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				return false;
			}
		}

		/// <summary>
		/// Moves each rigidbody by its velocity, then sends OnCollisionEnter to both objects when a
		/// rigidbody's object starts to overlap another object's BoxCollider.
		/// </summary>
		static void StepPhysics(float dt)
		{
			var bodies = new List<Rigidbody>();
			var boxes = new List<BoxCollider>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (c is Rigidbody rb)
						bodies.Add(rb);
					else if (c is BoxCollider box)
						boxes.Add(box);
				}
			}
			// Bodies move by velocity alone here, with no gravity, drag or forces, unlike a Unity
			// Rigidbody, which has useGravity on by default.
			foreach (Rigidbody rb in bodies)
				rb.transform.position = rb.transform.position + rb.velocity * dt;
			foreach (Rigidbody rb in bodies)
			{
				GameObject a = rb.gameObject;
				BoxCollider own = a.GetComponent<BoxCollider>();
				foreach (BoxCollider box in boxes)
				{
					GameObject b = box.gameObject;
					if (b == a || a.destroyed || !a.activeInHierarchy || !b.activeInHierarchy)
						continue;
					var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
					if (!Overlap(a, own, box))
					{
						touching.Remove(key);
						continue;
					}
					// Overlapping objects are never pushed apart here, so a body keeps moving
					// through what it hit; Unity's solver separates non-kinematic bodies.
					if (!touching.Add(key))
						continue;
					foreach (Component c in a.components.ToList())
						if (c is MonoBehaviour)
							Call(c, "OnCollisionEnter", new Collision(b));
					foreach (Component c in b.components.ToList())
						if (c is MonoBehaviour)
							Call(c, "OnCollisionEnter", new Collision(a));
				}
			}
		}

		static bool Overlap(GameObject a, BoxCollider own, BoxCollider other)
		{
			Vector3 ca = a.transform.position + (own != null ? own.center : Vector3.zero);
			Vector3 ha = own != null ? own.size * 0.5f : Vector3.zero;
			Vector3 cb = other.transform.position + other.center;
			Vector3 hb = other.size * 0.5f;
			// An axis-aligned test that ignores rotation and scale, unlike Unity's colliders,
			// which follow the transform's rotation and lossy scale.
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && Math.Abs(ca.z - cb.z) < ha.z + hb.z;
		}
	}
}
