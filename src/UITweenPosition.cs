using UnityEngine;

/// <summary>
/// Slides its object's localPosition from "from" to "to" (forward) or back (reverse) over duration
/// seconds of real time, so it runs while the game is paused. The reverse ends by deactivating its
/// object, which closes the screen it sits on.
/// </summary>
public class UITweenPosition : MonoBehaviour {

	public Vector3 from;
	public Vector3 to;
	public float duration = 0.02f;
	// Wait before PlayForwardDelayed moves.
	public float delay;

	bool playing;
	bool forward;
	float wait;
	float elapsed;

	public void PlayForward () {
		Play (true, 0f);
	}

	public void PlayForwardDelayed () {
		Play (true, delay);
	}

	public void PlayReverse () {
		Play (false, 0f);
	}

	void Play (bool mForward, float mDelay) {
		forward = mForward;
		wait = mDelay;
		elapsed = 0f;
		playing = true;
		transform.localPosition = forward ? from : to;
		if (forward) {
			gameObject.SetActive (true);
		}
	}

	void Update () {
		if (!playing) {
			return;
		}
		float step = Time.unscaledDeltaTime;
		if (wait > 0f) {
			wait -= step;
			return;
		}
		elapsed += step;
		float t = duration > 0f ? Mathf.Clamp01 (elapsed / duration) : 1f;
		transform.localPosition = forward ? Vector3.Lerp (from, to, t) : Vector3.Lerp (to, from, t);
		if (t >= 1f) {
			playing = false;
			if (!forward) {
				gameObject.SetActive (false);
			}
		}
	}
}
