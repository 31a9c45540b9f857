using UnityEngine;

namespace NinjaMission {

	/// <summary>
	/// The run's controller: objectives, the multiplier and the hero, who can be saved once the run
	/// is over.
	/// </summary>
	public class GameController : MonoBehaviour {

		public static GameController gameInstance;

		// The older Android save holds exactly 100 objective flags.
		public static bool[] objectiveArray = new bool[100];
		// One row per achievement: its text, and an optional suffix (null for none).
		public static string[,] objectiveText = CreateObjectiveText ();
		public static int multiplierGame = 0;
		public static int totalOverallEnemiesKilled = 0;
		public static bool gameOver = false;
		public static int showObjectiveScreenCounter = 0;

		public PlayerMoveX hero;

		void Awake () {
			gameInstance = this;
			gameOver = false;
		}

		void OnDestroy () {
			if (gameInstance == this) {
				gameInstance = null;
			}
		}

		static string[,] CreateObjectiveText () {
			string[,] text = new string[GameVariables.achievements.Length, 2];
			for (int i = 0; i < GameVariables.achievements.Length; i++) {
				text[i, 0] = GameVariables.achievements[i].description;
				text[i, 1] = null;
			}
			return text;
		}

		/// <summary>
		/// Revives the hero after game over; the caller then resumes the run.
		/// </summary>
		public void saveMeFn () {
			hero.Revive ();
			gameOver = false;
		}
	}
}
