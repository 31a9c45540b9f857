using UnityEngine;

/// <summary>
/// Keeps the camera at target + offset; PlayerRunGame1 changes offset.z as the lead.
/// </summary>
public class cameraFollowFendavan : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3 (0, 5, 10);

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position + offset;
		}
	}
}
