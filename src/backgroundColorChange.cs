using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Eases the background Image toward the current one of its colours; startTransition moves on to
/// the next, wrapping after the last.
/// </summary>
public class backgroundColorChange : MonoBehaviour {

	public static backgroundColorChange instance;

	public Image image;
	public Color[] colors;
	public float speed = 2f;

	int currentColor;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	public void startTransition () {
		currentColor = (currentColor + 1) % colors.Length;
	}

	void Update () {
		// A share of the gap each frame, as ColorPingPong eases.
		image.color = Color.LerpUnclamped (image.color, colors[currentColor], Time.deltaTime * speed);
	}
}
