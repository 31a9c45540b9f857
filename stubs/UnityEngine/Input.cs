// Stand-in for UnityEngine.Input: the host queues keys and mouse presses for the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> queued = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool held, heldNext, mouseDown, mouseUp;

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(KeyFor(name));
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		/// <summary>A KeyCode name (Escape) or an engine key name (escape, up, down, left, right); false if unknown.</summary>
		public static bool PressKey(string name)
		{
			KeyCode key = KeyFor(name);
			if (key == KeyCode.None && !Enum.TryParse(name, true, out key))
				return false;
			queued.Add(key);
			return true;
		}

		/// <summary>Holds (true) or releases (false) the left button from the next frame on.</summary>
		public static void SetMouse(bool pressed)
		{
			heldNext = pressed;
		}

		static KeyCode KeyFor(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "return": return KeyCode.Return;
				default: return KeyCode.None;
			}
		}

		internal static void BeginFrame()
		{
			down = queued;
			queued = new HashSet<KeyCode>();
			mouseDown = heldNext && !held;
			mouseUp = !heldNext && held;
			held = heldNext;
		}

		internal static void EndFrame()
		{
			down.Clear();
			mouseDown = false;
			mouseUp = false;
		}

		internal static void Reset()
		{
			queued.Clear();
			down.Clear();
			held = heldNext = mouseDown = mouseUp = false;
		}
	}

	public enum KeyCode
	{
		None,
		Return,
		Escape,
		Space,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}
}
