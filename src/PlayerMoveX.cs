using UnityEngine;
using NinjaMission;

/// <summary>
/// The run's player: runs along +X once the run starts, a point per whole unit run; picks up
/// "Coin" objects and ends the run on an "Obstacle".
/// </summary>
public class PlayerMoveX : MonoBehaviour {

	public static PlayerMoveX instance;

	// 0 idle, 1 running.
	public static int GameStatus = 0;

	// The hero's state (GameController.hero.state): 1 running, 0 stopped.
	public int state;
	public Rigidbody rb;
	public float speed = 5f;

	float startX;
	int unitsRun;

	void Awake () {
		instance = this;
		GameStatus = 0;
		if (rb == null) {
			rb = GetComponent<Rigidbody> ();
		}
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	internal void startGame () {
		GameStatus = 1;
		state = 1;
		startX = transform.position.x;
		unitsRun = 0;
	}

	void FixedUpdate () {
		if (GameStatus == 1 && state == 1) {
			rb.velocity = new Vector3 (speed, 0, 0);
		} else {
			rb.velocity = Vector3.zero;
		}

		// A point for each whole unit run since the start.
		int run = (int)(transform.position.x - startX);
		while (GameStatus == 1 && unitsRun < run) {
			unitsRun++;
			ScoreVelrinorManager.instance.AddScore ();
		}
	}

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.CompareTag ("Coin")) {
			ScoreVelrinorManager.instance.AddCoins ();
			// Each coin raises the multiplier, saved with the progress, that unlocks the achievements.
			GameController.multiplierGame++;
			other.gameObject.SetActive (false);
		} else if (other.gameObject.CompareTag ("Obstacle") && GameStatus == 1) {
			Stop ();
			GameController.gameOver = true;
			if (PenguinAnimation.instance != null) {
				PenguinAnimation.instance.PlayDeathAnimation ();
			}
			GameManager.instance.GameOver (true);
		}
	}

	void Stop () {
		GameStatus = 0;
		state = 0;
		rb.velocity = Vector3.zero;
	}

	/// <summary>
	/// Running again, a little past the obstacle so it is not hit again; the skip scores nothing.
	/// </summary>
	internal void Revive () {
		transform.position = transform.position + new Vector3 (2f, 0, 0);
		startX += 2f;
		state = 1;
		GameStatus = 1;
		if (PenguinAnimation.instance != null) {
			PenguinAnimation.instance.PlayIdleAnimation ();
		}
	}
}
