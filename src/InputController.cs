/*
 * Reads the primary mouse button (button 0) three ways: held down, released this frame, and
 * pressed this frame.
 */
using UnityEngine;

public class InputController
{
	//Is the mouse button being pressed?
	internal static bool UserButtonPressedContinous {

		get {
			return Input.GetMouseButton (0);
		}
	}

	internal static bool UserButtonPressedUp {
		get {
			return Input.GetMouseButtonUp (0);
		}
	}

	//Has the mouse button just been pressed?
	internal static bool UserButtonPressedDown {

		get {
			return Input.GetMouseButtonDown (0);
		}
	}

}
