using System;
using UnityEngine;

/// <summary>
/// The characters, in carousel order, filled by the scene.
/// </summary>
public class GameData : MonoBehaviour {

	public static GameData instance;

	[Serializable]
	public class GameCharacter {
		// Also the PlayerPrefs key under which the purchase is saved.
		public string name;
		public int moneyToPurchase;
	}

	public GameCharacter[] characterData;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}
}
