using UnityEngine;

/// <summary>
/// Scales its object up to "to" (forward) and back to "from" (reverse), at once; it never
/// deactivates its object.
/// </summary>
public class UITweenScale : MonoBehaviour {

	public float from = 1f;
	public float to = 1.2f;

	public void PlayForward () {
		transform.localScale = Vector3.one * to;
	}

	public void PlayReverse () {
		transform.localScale = Vector3.one * from;
	}
}
