using UnityEngine;

/// <summary>
/// A direction switch: PlayerRun takes on its direction when it hits it.
/// </summary>
public class colliderReverseVelocity : MonoBehaviour {

	// The run's direction after the switch: +Z when true, -Z when false.
	public bool positiveZ;
}
