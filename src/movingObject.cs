using UnityEngine;

/// <summary>
/// An obstacle that moves sideways between leftX and rightX, waiting a random number of frames
/// between moves: from half of maxWaitTime up to maxWaitTime.
/// </summary>
public class movingObject : MonoBehaviour {

	// The longest wait, in frames; PlayerRun shortens it at each direction switch.
	public static int maxWaitTime = 90;

	public float leftX = -2f;
	public float rightX = 2f;

	int frames;
	int waitFrames;
	bool atRight;

	void Start () {
		waitFrames = Random.Range (maxWaitTime / 2, maxWaitTime);
	}

	void Update () {
		frames++;
		if (frames < waitFrames) {
			return;
		}
		frames = 0;
		waitFrames = Random.Range (maxWaitTime / 2, maxWaitTime);
		atRight = !atRight;
		Vector3 position = transform.localPosition;
		position.x = atRight ? rightX : leftX;
		transform.localPosition = position;
	}
}
