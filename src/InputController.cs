using UnityEngine;

public class InputController
{
	//Is the mouse button being pressed?
	internal static bool UserButtonPressedContinous {

		get {
			bool success=false;
			success = Input.GetMouseButton (0);
			return success;
		}
	}

	internal static bool UserButtonPressedUp {
		get {
			bool success = false;
			success = Input.GetMouseButtonUp (0);
			return success;
		}
	}

	//Has the mouse button just been pressed?
	internal static bool UserButtonPressedDown {

		get {
			bool success=false;
			success = Input.GetMouseButtonDown (0);
			return success;
		}
	}

}
