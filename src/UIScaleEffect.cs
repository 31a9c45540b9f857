using UnityEngine;

/// <summary>
/// While enabled, pulses its object's scale around the scale it had when the pulse began.
/// </summary>
public class UIScaleEffect : MonoBehaviour {

	// Share of the scale added at the top of a pulse.
	public float amount = 0.1f;
	// Pulse speed, in radians per second of real time.
	public float speed = 6f;

	bool pulsing;
	Vector3 baseScale;
	float time;

	void Update () {
		if (!pulsing) {
			baseScale = transform.localScale;
			time = 0f;
			pulsing = true;
		}
		time += Time.unscaledDeltaTime;
		transform.localScale = baseScale * (1f + amount * Mathf.Sin (time * speed));
	}

	void OnDisable () {
		if (pulsing) {
			transform.localScale = baseScale;
			pulsing = false;
		}
	}
}
