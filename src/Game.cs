/*
 * Keeps the game's global state as static fields: the current state and screen, scores, lifetime
 * and best-run statistics, unlock tables and option flags. It saves much of that state to
 * PlayerPrefs and loads it back. LoadGameSettings checks for a "playedBefore" marker in
 * PlayerPrefs; when the marker is missing it tries to migrate data from gamePrefOldAndroid, and
 * otherwise it reads PlayerPrefs using the in-memory values as defaults. At the end of a run,
 * updateStats merges that run's numbers into the best and lifetime counters, calls
 * SaveGameSettings and then checks the achievement thresholds. SetState changes the state and
 * raises OnGameStateChanged. SaveGameSettings is the only method here that calls PlayerPrefs.Save;
 * the smaller Save methods each write one key without flushing.
 */
using UnityEngine;
using NinjaMission;
using System;

public class Game{

	#region Game State
	/// <summary>
	/// Written only through SetState, which also copies the value into
	/// GameManager.instance.gameState.
	/// </summary>
	public static GameState gameState = GameState.Ready;
	public static GameScreens currentScreen = GameScreens.Menu;
	public static GameScreens lastScreen = GameScreens.Menu;
	/// <summary>
	/// SetState assigns this after the event handlers run, so during a handler it still holds the
	/// state from the previous SetState call.
	/// </summary>
	public static GameState lastState;
	#endregion

	#region Best Score
	public static int currentPlayerIndex = 0;
	public static int highScore = 0;
	public static int maxCoinCollectedInGame = 0;
	#endregion

	#region Social Achievements
	public static int totalCharactersUnlocked = 1;	
	public static int achievementRealNinja = 0; 	
	public static int achievementBuddha = 0;	
	public static int achievementLightingFastBuddha = 0;	
	public static int lifeTimeCoinsCollected = 0;	
	public static int lifeTimeShield = 0;	
	public static int lifeTimeDash = 0;
	public static int freeCoinsClaimedCounter = 0;
	public static int ratedGame = 0;
	#endregion

	#region No Ads Deal	
	public static float timeScaleInGame = 1.0f;
	
	/// <summary>
	/// SaveStarValue raises this only by the gain on a mission, and SaveStarsInGame stores it under
	/// "totalStars". LoadTotalStars works out a separate sum straight from the per-mission keys.
	/// </summary>
	public static int totalStars = 0;
	/// <summary>
	/// This is the jewel balance. AddMoneyToVault and updateStats add to it, and SaveGameSettings
	/// and SaveMoneyInGame store it.
	/// </summary>
	public static int totalJewelsLeft = 0;
	#endregion

	#region Analytics
	public static int sessionTotalGamesPlayed = 0;
	public static int sessionTotalScore = 0;
	
	public static int dayTotalGamesPlayed = 0;
	public static int dayTotalScore = 0;
	public static int storedCurrentDay = 0;

	public static int allTimeTotalScore = 0;
	
	public static int sessionBestScore = 0;
	public static int dayBestScore = 0;
	#endregion
	
	/// <summary>
	/// Stored by SaveGamesPlayed and SaveGameSettings. When data is migrated from
	/// gamePrefOldAndroid, the value comes from its "totalGamesPlayed" key.
	/// </summary>
	public static int gamesPlayed = 0;
	

	/// <summary>
	/// Stored under its own key by SaveCheckPointFailCount.
	/// </summary>
	public static int checkPointFailCount = 0;

	#region Acheivement Variables
	public static int achDriftCount			= 0;
	public static int achThree				= 0;
	public static int achFour				= 0;
	public static int achFive				= 0;
	/// <summary>
	/// Stored by SaveGlobalRankOneAchievement.
	/// </summary>
	public static int achGlobalRankOneAchieved  = 0;
	public static int achDustbinCount		= 0;
	public static int achConehitCount		= 0;
	public static int achEndlessPlaysCount	= 0;
	#endregion

	#region Options
	public static int videoAdsCount = 0;
	/// <summary>
	/// Both kids-mode fields are stored as 0/1 ints. Migration maps the old "kidsModeAvailable"
	/// bool onto kidsMode.
	/// </summary>
	public static int kidsMode = 0;
	public static int kidsModeEnabled = 0;

	/// <summary>
	/// Both are 0/1 flags. During migration they come from bools in gamePrefOldAndroid.
	/// </summary>
	public static int heroineCharacter = 0;
	public static int hero2Character = 0;
	
	public static int characterType = 0;
	#endregion	

	#region Sounds
	public static int adsRemoved = 0;
	/// <summary>
	/// Starts at 1, and ResetSettings sets it back to 1. SaveMusicStatus writes it on its own.
	/// </summary>
	public static int musicMuted = 1;
	#endregion
	
	#region Alert Count Variables
	public static int tutorialAlertDisplayed = 0;
	public static int levelFailedCount = 0;
	#endregion
	
	//This is the max stars available for each mission
	public static int maxStarCountInEachLevel = 5000; //5000 stars for infinity stars!
	

    #region Load Variables
    public static bool changeHeroTexture = true;
    public static int heroTextureLoaded = -1;
    #endregion

    #region Other Cars When Close Variables
    public static int currentOtherCar = 0;
    public static int otherCarTextureLoaded = 00;
    public static bool changeOtherCarTexture = false;
    #endregion

    #region Map Textures
    public static int mapTextureLoaded = 0;
    public static bool changeMapTexture = false;
    #endregion

    public static bool textureLoadedForHomeScreen = false;
	public static bool tutorialOn = true;	
	public static bool isHomeScreenVisible = true;
	
	public static bool car1	= false;
	public static bool car2	= false;
	
	#region Select Map and Car Variables
	public static int currentMap = 0;
	public static int currentCar = 0;
	#endregion
	
	public static int currentTab = 0;
	
	
    public static int starsBought = 0;	
	
	#region Score
	public static int bestScore = 0;	
	/// <summary>
	/// This is a float. updateStats passes (int)currentScore to MenuScreenScript.reportScore, which
	/// drops the fractional part, while the leaderboard submission uses gameStats[0].
	/// </summary>
	public static float currentScore = 0;	
	public static int currentStars = 0;	
	#endregion

	//No of stars between unlocking of each car
	public static int[] carStarsRequired = {0, 3, 7, 12, 15, 21, 28, 34, 40, 45};
	
	#region Lifetime Stats
	/// <summary>
	/// The sum of the eight total* enemy counters. SaveGameSettings and LoadGameSettings recompute
	/// it, but it is never stored under a key of its own.
	/// </summary>
	public static int totalOverallEnemiesKilled = 0;
	public static int bestEnemiesKilledInAGame  = 0;
	
	/// <summary>
	/// Lifetime counters. Each run in updateStats adds gameStats[n] minus gameStats[n + 11] to
	/// them.
	/// </summary>
	public static int totalEnemiesKilledSlidingBig = 0;
	public static int totalEnemiesKilledJumpingBig = 0;
	public static int totalEnemiesKilledGunBig = 0;
	public static int totalRestOfEnemiesBig = 0;

	public static int totalEnemiesKilledSlidingSmall = 0;
	public static int totalEnemiesKilledJumpingSmall = 0;
	public static int totalEnemiesKilledGunSmall = 0;
	public static int totalRestOfEnemiesSmall = 0;
	
	/// <summary>
	/// Highest count in a single run for each category. updateStats replaces a value only when the
	/// new run beats it.
	/// </summary>
	public static int bestEnemiesKilledSlidingBig = 0;
	public static int bestEnemiesKilledJumpingBig = 0;
	public static int bestEnemiesKilledGunBig = 0;
	public static int bestRestOfEnemiesBig = 0;

	public static int bestEnemiesKilledSlidingSmall = 0;
	public static int bestEnemiesKilledJumpingSmall = 0;
	public static int bestEnemiesKilledGunSmall = 0;
	public static int bestRestOfEnemiesSmall = 0;
	
	/// <summary>
	/// updateStats adds the same run delta here as to totalJewelsLeft, but AddMoneyToVault adds
	/// only to totalJewelsLeft.
	/// </summary>
	public static int lifetimeJewels = 0;
	public static int bestJewelGame = 0;
	
	public static int totalDistance = 0;
	public static int bestDistanceGame = 0;
	
	public static int totalRopeSwings = 0;
	public static int bestRopeSwings = 0;		
	#endregion
	
	//No of stars required for level to be unlocked on map. Array size is same as maps available
	//Making first map unlocked by default
	public static int[] mapStarsRequired  ={ 0, 10, 25};
	
	#region Event Handlers
	public delegate void ChangeGameState(GameState mGameState);      //A delegate type for hooking up change notifications.
    /// <summary>
    /// Raised by SetState. The event is null when nothing has subscribed, which is why SetState
    /// checks it before invoking.
    /// </summary>
    public static event ChangeGameState OnGameStateChanged;
    #endregion
	
	#region Reset Game Settings
	/// <summary>
	/// DeleteAll wipes every key, including stars, achievement flags and character purchases. Only
	/// the fields listed below are reset. SaveGameSettings then writes all the fields it covers
	/// from memory, so lifetime stats, objectives and power-ups keep their current in-memory
	/// values, and "playedBefore" is written back as 1.
	/// </summary>
	public static void ResetSettings(){
		PlayerPrefs.DeleteAll();
		
		tutorialOn = true;
		musicMuted = 1;
		gamesPlayed = 0;
		adsRemoved = 0;
		
		bestScore = 0;
		starsBought = 0;
		car1 = false;
		car2 = false;		
		currentCar = 0;
		currentMap = 0;
			
		SaveGameSettings();
	}
	#endregion
	
	#region Save Game
	/// <summary>
	/// Key names here must match those read in LoadGameSettings. Bools are stored as 1/0, and array
	/// entries are stored as name plus index, for example "powerUpsStatus3" or "objectiveArray12".
	/// </summary>
	public static void SaveGameSettings(){
		PlayerPrefs.SetInt("tutorialOn", tutorialOn?1:0);
		PlayerPrefs.SetInt("musicMuted", musicMuted);
		PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
		PlayerPrefs.SetInt("adsRemoved", adsRemoved);
		
		PlayerPrefs.SetInt("bestScore", bestScore);
		
		// The number of keys follows the array's current length, so changing Common.powerUpsStatus
		// changes which keys are written.
		for(int i = 0 ; i < Common.powerUpsStatus.Length ; i++){
			PlayerPrefs.SetInt("powerUpsStatus" + i, Common.powerUpsStatus[i]);
		}
		
		PlayerPrefs.SetInt("characterType", characterType);
		
		PlayerPrefs.SetInt("heroineCharacter", heroineCharacter);
		PlayerPrefs.SetInt("hero2Character", hero2Character);
		
		// Each objective is stored as 1 for true and 0 for false.
		for(int i = 0 ; i < GameController.objectiveArray.Length ; i++){
			PlayerPrefs.SetInt("objectiveArray" + i, GameController.objectiveArray[i]?1:0);
		}
		
		PlayerPrefs.SetInt("kidsMode", kidsMode);
		PlayerPrefs.SetInt("kidsModeEnabled", kidsModeEnabled);
		
		
		PlayerPrefs.SetInt("bestEnemiesKilledInAGame",	bestEnemiesKilledInAGame);	
		
		PlayerPrefs.SetInt("totalEnemiesKilledSlidingBig", totalEnemiesKilledSlidingBig);
		PlayerPrefs.SetInt("totalEnemiesKilledJumpingBig", totalEnemiesKilledJumpingBig);
		PlayerPrefs.SetInt("totalEnemiesKilledGunBig", totalEnemiesKilledGunBig);
		PlayerPrefs.SetInt("totalRestOfEnemiesBig", totalRestOfEnemiesBig);
		
		PlayerPrefs.SetInt("totalEnemiesKilledSlidingSmall", totalEnemiesKilledSlidingSmall);
		PlayerPrefs.SetInt("totalEnemiesKilledJumpingSmall", totalEnemiesKilledJumpingSmall);
		PlayerPrefs.SetInt("totalEnemiesKilledGunSmall", totalEnemiesKilledGunSmall);
		PlayerPrefs.SetInt("totalRestOfEnemiesSmall", totalRestOfEnemiesSmall);
		
				
		PlayerPrefs.SetInt("bestEnemiesKilledSlidingBig", bestEnemiesKilledSlidingBig);
		PlayerPrefs.SetInt("bestEnemiesKilledJumpingBig", bestEnemiesKilledJumpingBig);
		PlayerPrefs.SetInt("bestEnemiesKilledGunBig", bestEnemiesKilledGunBig);
		PlayerPrefs.SetInt("bestRestOfEnemiesBig", bestRestOfEnemiesBig);

		PlayerPrefs.SetInt("bestEnemiesKilledSlidingSmall", bestEnemiesKilledSlidingSmall);
		PlayerPrefs.SetInt("bestEnemiesKilledJumpingSmall", bestEnemiesKilledJumpingSmall);
		PlayerPrefs.SetInt("bestEnemiesKilledGunSmall", bestEnemiesKilledGunSmall);
		PlayerPrefs.SetInt("bestRestOfEnemiesSmall", bestRestOfEnemiesSmall);
				
		
		PlayerPrefs.SetInt("totalJewelsLeft", totalJewelsLeft);
		PlayerPrefs.SetInt("lifetimeJewels", lifetimeJewels);
		PlayerPrefs.SetInt("bestJewelGame", bestJewelGame);
		
		
		PlayerPrefs.SetInt("totalDistance", totalDistance);
		PlayerPrefs.SetInt("bestDistanceGame", bestDistanceGame);

		PlayerPrefs.SetInt("totalRopeSwings", totalRopeSwings);
		PlayerPrefs.SetInt("bestRopeSwings", bestRopeSwings);

		PlayerPrefs.SetInt("multiplierGame", GameController.multiplierGame);

		// Stored with DateTime.ToString and read back with DateTime.Parse in LoadGameSettings.
		// Both use the current culture's format.
		PlayerPrefs.SetString("freeCoinStartTime", RenderingEngine.freeCoinStartTime.ToString());

		// Recomputed from the eight counters written above. The sum itself is not stored.
		totalOverallEnemiesKilled = totalEnemiesKilledSlidingBig + totalEnemiesKilledJumpingBig + totalEnemiesKilledGunBig + totalRestOfEnemiesBig +  totalEnemiesKilledSlidingSmall + totalEnemiesKilledJumpingSmall + totalEnemiesKilledGunSmall + totalRestOfEnemiesSmall;
		
		// This marker tells LoadGameSettings to read from PlayerPrefs next time instead of trying
		// gamePrefOldAndroid.
		PlayerPrefs.SetInt("playedBefore",1);
		
		// Flushes every pending PlayerPrefs write, including those made earlier by the single-key
		// Save methods.
		PlayerPrefs.Save();
	}
	#endregion
	
	#region Load Game
	/// <summary>
	/// Takes one of three paths. If the marker is in PlayerPrefs, it reads PlayerPrefs. If the
	/// marker is missing but gamePrefOldAndroid reports playedBefore 1, it migrates from that
	/// store. Otherwise it reads PlayerPrefs with in-memory defaults, so a new install keeps its
	/// initial values. After any of the three, the achievement arrays, options, the enemy total and
	/// the free-coin timer are loaded the same way.
	/// </summary>
	public static void LoadGameSettings() {
		int playedBefore = PlayerPrefs.GetInt("playedBefore", -1);		
		if(playedBefore != 1){
			// The old store is checked only when PlayerPrefs has no marker.
			playedBefore = gamePrefOldAndroid.getPrefInt("playedBefore");
			
			if(playedBefore == 1){
				
				// The migrated best score comes from the old key "highScore".
				bestScore = gamePrefOldAndroid.getPrefInt("highScore");
				string powerUpsString = gamePrefOldAndroid.getPrefString("powerUpsStatus");
				
				// Exactly 8 comma-separated entries are parsed. Fewer parts throws
				// IndexOutOfRangeException, and a part that is not an integer makes int.Parse
				// throw FormatException.
				string[] powerUpsTemporaryString = powerUpsString.Split(',');
				for(int i = 0 ; i < 8 ; i++){
					Common.powerUpsStatus[i] = int.Parse(powerUpsTemporaryString[i]);
				}

				string objectiveArrayString = gamePrefOldAndroid.getPrefString("objectiveArray");			
				string[] objectiveArrayTemporaryString = objectiveArrayString.Split(',');
				// Reads exactly 100 entries. Only "1" becomes true; any other integer becomes
				// false.
				for(int i = 0 ; i < 100 ; i++){
					GameController.objectiveArray[i] = int.Parse(objectiveArrayTemporaryString[i]) == 1 ? true : false;	
				}
				
				characterType = gamePrefOldAndroid.getPrefInt("characterType");

				// getPrefBool results are turned into 0/1 ints to match the int fields.
				heroineCharacter = gamePrefOldAndroid.getPrefBool("heroineCharacter") == true ? 1 : 0;
				hero2Character = gamePrefOldAndroid.getPrefBool("hero2Character") == true ? 1 : 0;
				
				// Migrated players have the tutorial switched off without any stored value being
				// read.
				tutorialOn = false;
				gamesPlayed = gamePrefOldAndroid.getPrefInt("totalGamesPlayed");
				
				kidsMode = gamePrefOldAndroid.getPrefBool("kidsModeAvailable") == true ? 1 : 0;
				kidsModeEnabled = gamePrefOldAndroid.getPrefBool("kidsModeEnabled") == true ? 1 : 0;

				#region Statistics Ultimate
				bestEnemiesKilledInAGame  = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledInAGame");
				
				totalEnemiesKilledSlidingBig = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledSlidingBig");
				totalEnemiesKilledJumpingBig = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledJumpingBig");
				totalEnemiesKilledGunBig = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledGunBig");
				totalRestOfEnemiesBig = gamePrefOldAndroid.getPrefInt("totalRestOfEnemiesBig");
				
				totalEnemiesKilledSlidingSmall = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledSlidingSmall");
				totalEnemiesKilledJumpingSmall = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledJumpingSmall");
				totalEnemiesKilledGunSmall = gamePrefOldAndroid.getPrefInt("totalEnemiesKilledGunSmall");
				totalRestOfEnemiesSmall = gamePrefOldAndroid.getPrefInt("totalRestOfEnemiesSmall");
				
				
				bestEnemiesKilledSlidingBig = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledSlidingBig");
				bestEnemiesKilledJumpingBig = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledJumpingBig");
				bestEnemiesKilledGunBig = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledGunBig");
				bestRestOfEnemiesBig = gamePrefOldAndroid.getPrefInt("bestRestOfEnemiesBig");

				bestEnemiesKilledSlidingSmall = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledSlidingSmall");
				bestEnemiesKilledJumpingSmall = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledJumpingSmall");
				bestEnemiesKilledGunSmall = gamePrefOldAndroid.getPrefInt("bestEnemiesKilledGunSmall");
				bestRestOfEnemiesSmall = gamePrefOldAndroid.getPrefInt("bestRestOfEnemiesSmall");
				
				
				totalJewelsLeft = gamePrefOldAndroid.getPrefInt("totalJewelsLeft");
				lifetimeJewels = gamePrefOldAndroid.getPrefInt("lifetimeJewels");
				bestJewelGame = gamePrefOldAndroid.getPrefInt("bestJewelGame");
				
				
				totalDistance = gamePrefOldAndroid.getPrefInt("totalDistance");
				bestDistanceGame = gamePrefOldAndroid.getPrefInt("bestDistanceGame");

				totalRopeSwings = gamePrefOldAndroid.getPrefInt("totalRopeSwings");
				bestRopeSwings = gamePrefOldAndroid.getPrefInt("bestRopeSwings");
				
				// This is the value checkAndUnlockAcheivements later compares with its thresholds.
				GameController.multiplierGame = gamePrefOldAndroid.getPrefInt("multiplierGame");
				#endregion
				
				
			}else if(playedBefore != 1){
				
				// This branch runs when neither store has the marker. Each read falls back to the
				// field's current value, so a missing key leaves the field unchanged.
				bestScore = PlayerPrefs.GetInt("bestScore",bestScore);
							
				gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", gamesPlayed);				
		
				// Defaults to 1, so the tutorial stays on unless a 0 was stored.
				tutorialOn = (PlayerPrefs.GetInt("tutorialOn", 1) == 0) ? false : true;
				
				for(int i = 0 ; i < Common.powerUpsStatus.Length ; i++){
					Common.powerUpsStatus[i] = PlayerPrefs.GetInt("powerUpsStatus" + i, Common.powerUpsStatus[i]);
				}
				
				heroineCharacter = PlayerPrefs.GetInt("heroineCharacter", heroineCharacter);
				hero2Character = PlayerPrefs.GetInt("hero2Character", hero2Character);
				
				for(int i = 0 ; i < GameController.objectiveArray.Length ; i++){
					// The default is the current flag converted to 1/0. Any stored value other
					// than 0 reads as true.
					GameController.objectiveArray[i] = PlayerPrefs.GetInt("objectiveArray" + i, (GameController.objectiveArray[i] ? 1:0)) == 0 ? false : true;
				}
				
				kidsMode = PlayerPrefs.GetInt("kidsMode", kidsMode);
				kidsModeEnabled = PlayerPrefs.GetInt("kidsModeEnabled", kidsModeEnabled);

				#region Statistics Ultimate
				bestEnemiesKilledInAGame  = PlayerPrefs.GetInt("bestEnemiesKilledInAGame", bestEnemiesKilledInAGame);
				
				totalEnemiesKilledSlidingBig = PlayerPrefs.GetInt("totalEnemiesKilledSlidingBig", totalEnemiesKilledSlidingBig);
				totalEnemiesKilledJumpingBig = PlayerPrefs.GetInt("totalEnemiesKilledJumpingBig", totalEnemiesKilledJumpingBig);
				totalEnemiesKilledGunBig = PlayerPrefs.GetInt("totalEnemiesKilledGunBig", totalEnemiesKilledGunBig);
				totalRestOfEnemiesBig = PlayerPrefs.GetInt("totalRestOfEnemiesBig", totalRestOfEnemiesBig);
				
				totalEnemiesKilledSlidingSmall = PlayerPrefs.GetInt("totalEnemiesKilledSlidingSmall", totalEnemiesKilledSlidingSmall);
				totalEnemiesKilledJumpingSmall = PlayerPrefs.GetInt("totalEnemiesKilledJumpingSmall", totalEnemiesKilledJumpingSmall);
				totalEnemiesKilledGunSmall = PlayerPrefs.GetInt("totalEnemiesKilledGunSmall", totalEnemiesKilledGunSmall);
				totalRestOfEnemiesSmall = PlayerPrefs.GetInt("totalRestOfEnemiesSmall", totalRestOfEnemiesSmall);
				
				
				bestEnemiesKilledSlidingBig = PlayerPrefs.GetInt("bestEnemiesKilledSlidingBig", bestEnemiesKilledSlidingBig);
				bestEnemiesKilledJumpingBig = PlayerPrefs.GetInt("bestEnemiesKilledJumpingBig", bestEnemiesKilledJumpingBig);
				bestEnemiesKilledGunBig = PlayerPrefs.GetInt("bestEnemiesKilledGunBig", bestEnemiesKilledGunBig);
				bestRestOfEnemiesBig = PlayerPrefs.GetInt("bestRestOfEnemiesBig", bestRestOfEnemiesBig);

				bestEnemiesKilledSlidingSmall = PlayerPrefs.GetInt("bestEnemiesKilledSlidingSmall", bestEnemiesKilledSlidingSmall);
				bestEnemiesKilledJumpingSmall = PlayerPrefs.GetInt("bestEnemiesKilledJumpingSmall", bestEnemiesKilledJumpingSmall);
				bestEnemiesKilledGunSmall = PlayerPrefs.GetInt("bestEnemiesKilledGunSmall", bestEnemiesKilledGunSmall);
				bestRestOfEnemiesSmall = PlayerPrefs.GetInt("bestRestOfEnemiesSmall", bestRestOfEnemiesSmall);
				
				
				totalJewelsLeft = PlayerPrefs.GetInt("totalJewelsLeft", totalJewelsLeft);
				lifetimeJewels = PlayerPrefs.GetInt("lifetimeJewels", lifetimeJewels);
				bestJewelGame = PlayerPrefs.GetInt("bestJewelGame", bestJewelGame);
				
				
				totalDistance = PlayerPrefs.GetInt("totalDistance", totalDistance);
				bestDistanceGame = PlayerPrefs.GetInt("bestDistanceGame", bestDistanceGame);

				totalRopeSwings = PlayerPrefs.GetInt("totalRopeSwings", totalRopeSwings);
				bestRopeSwings = PlayerPrefs.GetInt("bestRopeSwings", bestRopeSwings);

				GameController.multiplierGame = PlayerPrefs.GetInt("multiplierGame", GameController.multiplierGame);
				#endregion
			}
		}else{
			// The marker was found, so all values come from PlayerPrefs, keeping the current
			// values as defaults.
			bestScore = PlayerPrefs.GetInt("bestScore",bestScore);
						
			gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", gamesPlayed);				
	
			// Same rule as the other branch: only a stored 0 turns the tutorial off.
			tutorialOn = (PlayerPrefs.GetInt("tutorialOn", 1) == 0) ? false : true;
			
			for(int i = 0 ; i < Common.powerUpsStatus.Length ; i++){
				Common.powerUpsStatus[i] = PlayerPrefs.GetInt("powerUpsStatus" + i, Common.powerUpsStatus[i]);
			}
			
			heroineCharacter = PlayerPrefs.GetInt("heroineCharacter", heroineCharacter);
			hero2Character = PlayerPrefs.GetInt("hero2Character", hero2Character);
			
			for(int i = 0 ; i < GameController.objectiveArray.Length ; i++){
				GameController.objectiveArray[i] = PlayerPrefs.GetInt("objectiveArray" + i, (GameController.objectiveArray[i] ? 1:0)) == 0 ? false : true;
			}
			
			kidsMode = PlayerPrefs.GetInt("kidsMode", kidsMode);
			kidsModeEnabled = PlayerPrefs.GetInt("kidsModeEnabled", kidsModeEnabled);

			#region Statistics Ultimate
			bestEnemiesKilledInAGame  = PlayerPrefs.GetInt("bestEnemiesKilledInAGame", bestEnemiesKilledInAGame);
			
			totalEnemiesKilledSlidingBig = PlayerPrefs.GetInt("totalEnemiesKilledSlidingBig", totalEnemiesKilledSlidingBig);
			totalEnemiesKilledJumpingBig = PlayerPrefs.GetInt("totalEnemiesKilledJumpingBig", totalEnemiesKilledJumpingBig);
			totalEnemiesKilledGunBig = PlayerPrefs.GetInt("totalEnemiesKilledGunBig", totalEnemiesKilledGunBig);
			totalRestOfEnemiesBig = PlayerPrefs.GetInt("totalRestOfEnemiesBig", totalRestOfEnemiesBig);
			
			totalEnemiesKilledSlidingSmall = PlayerPrefs.GetInt("totalEnemiesKilledSlidingSmall", totalEnemiesKilledSlidingSmall);
			totalEnemiesKilledJumpingSmall = PlayerPrefs.GetInt("totalEnemiesKilledJumpingSmall", totalEnemiesKilledJumpingSmall);
			totalEnemiesKilledGunSmall = PlayerPrefs.GetInt("totalEnemiesKilledGunSmall", totalEnemiesKilledGunSmall);
			totalRestOfEnemiesSmall = PlayerPrefs.GetInt("totalRestOfEnemiesSmall", totalRestOfEnemiesSmall);
			
			
			bestEnemiesKilledSlidingBig = PlayerPrefs.GetInt("bestEnemiesKilledSlidingBig", bestEnemiesKilledSlidingBig);
			bestEnemiesKilledJumpingBig = PlayerPrefs.GetInt("bestEnemiesKilledJumpingBig", bestEnemiesKilledJumpingBig);
			bestEnemiesKilledGunBig = PlayerPrefs.GetInt("bestEnemiesKilledGunBig", bestEnemiesKilledGunBig);
			bestRestOfEnemiesBig = PlayerPrefs.GetInt("bestRestOfEnemiesBig", bestRestOfEnemiesBig);

			bestEnemiesKilledSlidingSmall = PlayerPrefs.GetInt("bestEnemiesKilledSlidingSmall", bestEnemiesKilledSlidingSmall);
			bestEnemiesKilledJumpingSmall = PlayerPrefs.GetInt("bestEnemiesKilledJumpingSmall", bestEnemiesKilledJumpingSmall);
			bestEnemiesKilledGunSmall = PlayerPrefs.GetInt("bestEnemiesKilledGunSmall", bestEnemiesKilledGunSmall);
			bestRestOfEnemiesSmall = PlayerPrefs.GetInt("bestRestOfEnemiesSmall", bestRestOfEnemiesSmall);
			
			
			totalJewelsLeft = PlayerPrefs.GetInt("totalJewelsLeft", totalJewelsLeft);
			lifetimeJewels = PlayerPrefs.GetInt("lifetimeJewels", lifetimeJewels);
			bestJewelGame = PlayerPrefs.GetInt("bestJewelGame", bestJewelGame);
			
			
			totalDistance = PlayerPrefs.GetInt("totalDistance", totalDistance);
			bestDistanceGame = PlayerPrefs.GetInt("bestDistanceGame", bestDistanceGame);

			totalRopeSwings = PlayerPrefs.GetInt("totalRopeSwings", totalRopeSwings);
			bestRopeSwings = PlayerPrefs.GetInt("bestRopeSwings", bestRopeSwings);

			GameController.multiplierGame = PlayerPrefs.GetInt("multiplierGame", GameController.multiplierGame);
	
			#endregion
		}
		// One key holds three states. 0 means not completed, 1 means completed, and 2 means
		// completed and claimed (written by PersitAchievementsClaimed). For example, a stored 2
		// gives completed true and claimed true; a stored 1 gives completed true and claimed
		// false.
		for(int i = 0 ; i < ScoresDemo.achievementsCompleted.Length ; i++){
			if(PlayerPrefs.GetInt("achievementsCompleted" + i, 0) == 0){
				ScoresDemo.achievementsCompleted[i] = false;
			}else{
				ScoresDemo.achievementsCompleted[i] = true;
			}
			// Only the exact value 2 counts as claimed.
			ScoresDemo.achievementsClaimed[i] = PlayerPrefs.GetInt("achievementsCompleted" + i, 0) == 2;
		}
		
		// 0 means false and any other value means true.
		for(int i = 0 ; i < ScoresDemo.achievementsCompletedGooglePlay.Length ; i++){
			if(PlayerPrefs.GetInt("achievementsCompletedGooglePlay" + i, 0) == 0){
				ScoresDemo.achievementsCompletedGooglePlay[i] = false;
			}else{
				ScoresDemo.achievementsCompletedGooglePlay[i] = true;
			}
		}


		
		
		// These reads run on every path, including after migration, each using the current field
		// as its default.
		musicMuted = PlayerPrefs.GetInt("musicMuted", musicMuted);
		adsRemoved = PlayerPrefs.GetInt("adsRemoved", adsRemoved);
		ratedGame = PlayerPrefs.GetInt("ratedGame", ratedGame);
		videoAdsCount = PlayerPrefs.GetInt("videoAdsCount", videoAdsCount);

		// On the migration path, the characterType taken from gamePrefOldAndroid is replaced here
		// only if PlayerPrefs already has a "characterType" key.
		characterType = PlayerPrefs.GetInt("characterType", characterType);
		currentPlayerIndex = PlayerPrefs.GetInt("currentPlayerIndex", currentPlayerIndex);

		#region Resolve Data
		
		// Rebuilt from the eight counters after they are loaded, because the total itself is never
		// stored.
		totalOverallEnemiesKilled = totalEnemiesKilledSlidingBig + totalEnemiesKilledJumpingBig + totalEnemiesKilledGunBig + totalRestOfEnemiesBig +  totalEnemiesKilledSlidingSmall + totalEnemiesKilledJumpingSmall + totalEnemiesKilledGunSmall + totalRestOfEnemiesSmall;

		#endregion


        //Update freecoin timer
        RenderingEngine.freeCoinStartTime = RenderingEngine.freeCoinStartTime.AddMinutes(30);
        // The start time moved 30 minutes forward is used only as the default. With no stored key
        // the result is the in-memory time plus 30 minutes, passed through ToString and Parse,
        // which can lose sub-second precision. With a stored key, the stored time replaces it.
        RenderingEngine.freeCoinStartTime = System.DateTime.Parse(PlayerPrefs.GetString("freeCoinStartTime", RenderingEngine.freeCoinStartTime.ToString()));

    }
	#endregion
	
	#region Set Google Play Achieveemnts status
	/// <summary>
	/// Keeps the Google Play achievement flag in memory and the same flag in PlayerPrefs in step.
	/// An index at or past the array's length returns without writing anything. The write is not
	/// flushed here.
	/// </summary>
	public static void setAchievementGooglepLayStatus(bool value, int index){
		if(index >= ScoresDemo.achievementsCompletedGooglePlay.Length){
			return;
		}
		
		if(value){
			PlayerPrefs.SetInt("achievementsCompletedGooglePlay" + index,1);
			ScoresDemo.achievementsCompletedGooglePlay[index] = true;
		}else{
			PlayerPrefs.SetInt("achievementsCompletedGooglePlay" + index,0);
			ScoresDemo.achievementsCompletedGooglePlay[index] = false;
		}
		
	}
	#endregion

	#region Save/Load Star Data
	/// <summary>
	/// The key is "stars" followed by area and then mission, for example area 2, mission 5 gives
	/// "stars25". A lower or equal score changes nothing, so only the best result for each mission
	/// is kept.
	/// </summary>
	public static void SaveStarValue(int area, int mission, int stars){
		int currentStar = PlayerPrefs.GetInt("stars" + area + mission, 0);
		
		if(stars > currentStar)
		{
			// Only the gain is added to totalStars. For example, improving a mission from 2 to 3
			// stars adds 1.
			totalStars = totalStars + stars - currentStar;
			
			currentStar = stars;
			
			// Only the improved value is written, and it is not flushed until a later
			// PlayerPrefs.Save.
			PlayerPrefs.SetInt("stars" + area + mission, currentStar);		// Save if it is highest
		}
	}

	/// <summary>
	/// Returns 0 for a mission that has never been scored.
	/// </summary>
	public static int LoadStarValue(int area, int mission){
		return PlayerPrefs.GetInt("stars" + area + mission, 0);
	}
	#endregion

	#region Additional Jewels
	/// <summary>
	/// Changes only the in-memory balance; SaveMoneyInGame or SaveGameSettings store it. A negative
	/// amount is simply added, so it lowers the balance.
	/// </summary>
	public static void AddMoneyToVault(int money)
	{
		totalJewelsLeft	+= money;
		checkAndUnlockAcheivements();
	}
	#endregion

	#region Set Game State & trigger event
	/// <summary>
	/// The order matters. The static field and GameManager.instance, which must exist, are updated
	/// first, so handlers see the new state. lastState is assigned last, so during the handlers it
	/// still holds the previous state.
	/// </summary>
	public static void SetState(GameState mGameState)
    {
        gameState = mGameState;
		GameManager.instance.gameState = mGameState;
        if (OnGameStateChanged != null)
            OnGameStateChanged(mGameState);
        lastState = gameState;
    }
    #endregion

    #region save gamesPlayed
    /// <summary>
    /// Writes a single key and does not flush.
    /// </summary>
    internal static void SaveGamesPlayed()
    {
        PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
	}
    #endregion

    #region Save Music Status
    internal static void SaveMusicStatus()
    {
        PlayerPrefs.SetInt("musicMuted", musicMuted);
	}
    #endregion

    /// <summary>
    /// GetInt with no default returns 0 when "maxLevelsMap" plus the map number has never been
    /// written.
    /// </summary>
    internal static int GetMaxUnlockedMapLevels(int map) //Returns the max level number a user has reached for specified map
    {
        return PlayerPrefs.GetInt("maxLevelsMap" + map);
    }
    #region Save Game
    /// <summary>
    /// Keeps the field and the "ratedGame" key equal. LoadGameSettings reads this key on every
    /// path.
    /// </summary>
    public static void SaveRatedGame(int rtdGame)
    {
        ratedGame = rtdGame;
        PlayerPrefs.SetInt("ratedGame", rtdGame);
    }
    #endregion

    /// <summary>
    /// Writes only the running total, not the per-mission "stars" keys.
    /// </summary>
    public static void SaveStarsInGame()
    {
        PlayerPrefs.SetInt("totalStars", totalStars);
	}
	
	/// <summary>
	/// Saves the balance and then re-checks the achievement thresholds.
	/// </summary>
	public static void SaveMoneyInGame()
    {
        PlayerPrefs.SetInt("totalJewelsLeft", totalJewelsLeft);
        checkAndUnlockAcheivements();
    }

    public static void SaveRemoveAds()
    {
		PlayerPrefs.SetInt("adsRemoved", adsRemoved);
    }

	#region Set Achievement status
	/// <summary>
	/// Sets the in-memory completed flag and its key to 1 or 0. Because this key also holds the
	/// claimed marker 2, calling with true replaces a stored 2 with 1. The in-memory
	/// achievementsClaimed array is not touched.
	/// </summary>
	public static void setAchievementStatus(bool value, int index){
		if(index >= ScoresDemo.achievementsCompleted.Length){
			return;
		}
		
		if(value){
			PlayerPrefs.SetInt("achievementsCompleted" + index,1);
			ScoresDemo.achievementsCompleted[index] = true;
		}else{
			PlayerPrefs.SetInt("achievementsCompleted" + index,0);
			ScoresDemo.achievementsCompleted[index] = false;
		}
		
	}
	#endregion
	
    /// <summary>
    /// Has no backing field; every get and set goes straight to PlayerPrefs. The getter returns
    /// 1000 while the key is absent.
    /// </summary>
    public static int minUpgradeCash
    {		
		set{
			PlayerPrefs.SetInt("minUpgradeCash", value);
		}
		get{
			return PlayerPrefs.GetInt("minUpgradeCash", 1000);
		}
	}
	
	/// <summary>
	/// Also stored only in PlayerPrefs. The getter returns 1 until a value is set.
	/// </summary>
	public static int carPurchaseCount
    {		
		set{
			PlayerPrefs.SetInt("carPurchaseCount", value);
		}
		get{
			return PlayerPrefs.GetInt("carPurchaseCount", 1);
		}
	}
	
	public static void SaveGlobalRankOneAchievement() {
		PlayerPrefs.SetInt("achGlobalRankOneAchieved", achGlobalRankOneAchieved);
	}
	/// <summary>
	/// Sums the stars keys for areas 0–2 and missions 0–13, 42 keys in all. For example, 3 stars on
	/// every mission gives 126. Missions outside that grid are not counted.
	/// </summary>
	public static int LoadTotalStars() {
		int totalCount = 0; //There are 3 maps and 14 levels.
		for(int i = 0; i < 3; i++)
		{
			for(int j= 0; j < 14; j++)
			{
				totalCount += LoadStarValue(i,j);
			}			
		}
		return totalCount;
	}
	
	public static void SaveVideoAdsCount() {
		PlayerPrefs.SetInt("videoAdsCount", videoAdsCount);
	}
	public static void SaveTutorialDisplayedState() {
		PlayerPrefs.SetInt("tutorialAlertDisplayed", tutorialAlertDisplayed);
	}
		
	

	/// <summary>
	/// Writes 1 or 0 from memory. Like setAchievementStatus, this replaces a stored 2, which
	/// LoadGameSettings would otherwise read as claimed.
	/// </summary>
	public static void PersitachievementsCompleted(int i)
	{
		PlayerPrefs.SetInt("achievementsCompleted" + i, ScoresDemo.achievementsCompleted[i] == true ? 1 : 0);
	}
	
	public static void SaveCheckPointFailCount() {
		PlayerPrefs.SetInt("checkPointFailCount", checkPointFailCount);
	}
	/// <summary>
	/// Writes 2 to the completion key, which LoadGameSettings reads back as both completed and
	/// claimed.
	/// </summary>
	public static void PersitAchievementsClaimed(int i) 
	{
		PlayerPrefs.SetInt("achievementsCompleted" + i, 2); //Already claimed for this acheivement
		ScoresDemo.achievementsClaimed[i] = true;
	}
	
	/// <summary>
	/// Reads the in-memory array only, so it reflects storage only after LoadGameSettings has
	/// filled it.
	/// </summary>
	public static bool LoadAchievementClaimed (int i)
	{
		return ScoresDemo.achievementsClaimed[i];
	}
	
	/// <summary>
	/// Character 0 is always unlocked. Any other character is unlocked only if the key named after
	/// that character holds exactly 1. characterData is indexed before the check, so charID must be
	/// a valid index even when it is 0.
	/// </summary>
	public static bool CheckCharacterUnlocked(int charID)
	{
		GameData.GameCharacter selectedChar = GameData.instance.characterData[charID];
		if(charID == 0)
		{
			return true;
		}
		return PlayerPrefs.GetInt(selectedChar.name) == 1;
	}
	/// <summary>
	/// Marks the character at currentPlayerIndex as bought, so that index must be set before this
	/// is called.
	/// </summary>
	internal static void SavePurchasedCharacter()
	{
		GameData.GameCharacter selectedChar = GameData.instance.characterData[currentPlayerIndex];
        PlayerPrefs.SetInt(selectedChar.name, 1);
	}
	internal static void SaveCurrentCharacter()
    {
        PlayerPrefs.SetInt("currentPlayerIndex", currentPlayerIndex);
	}
	/// <summary>
	/// Updates the flag and its key together. The write is not flushed.
	/// </summary>
	public static void setTutorialOff(){
		tutorialOn = false;
		PlayerPrefs.SetInt("tutorialOn", 0);
	}
	
	#region Update Stats - coin collected, bestscore, coinscollectedInGame - playedCount
	/// <summary>
	/// Layout of gameStats: index 0 is the score; 1–8 are enemy counts in the order Sliding,
	/// Jumping, Gun and Rest for Big and then Small; 9 is rope swings; 10 is distance; 11 is
	/// jewels. Entries 12–22 are subtracted from entries 1–11 before adding to lifetime totals, so
	/// the array needs at least 23 entries. For example, gameStats[1] = 10 and gameStats[12] = 4
	/// add 6 to totalEnemiesKilledSlidingBig, while the best-run check uses 10.
	/// </summary>
	public static void updateStats(int[]gameStats)
	{	
		int scoreT = gameStats[0];
		if(bestScore < scoreT)
		{
			bestScore = scoreT;
		}
		// The leaderboard gets gameStats[0] together with the LeaderboardScreen on the game-over
		// tab. The next line reports currentScore instead.
		VelrinorBoard.instance.SubmitScore(RenderingEngine.rdrEngine.gameOverTab.gameObject.GetComponent<LeaderboardScreen>(), scoreT, 0);
		MenuScreenScript.reportScore((int) currentScore);
		
		int bestEnemiesKilledSlidingBigT = gameStats[1];
		if(bestEnemiesKilledSlidingBigT > bestEnemiesKilledSlidingBig)
		{
			bestEnemiesKilledSlidingBig = bestEnemiesKilledSlidingBigT;
		}		
		totalEnemiesKilledSlidingBig = totalEnemiesKilledSlidingBig + (bestEnemiesKilledSlidingBigT - gameStats[12]);
		
		int bestEnemiesKilledJumpingBigT = gameStats[2];
		if(bestEnemiesKilledJumpingBigT > bestEnemiesKilledJumpingBig)
		{
			bestEnemiesKilledJumpingBig = bestEnemiesKilledJumpingBigT;
		}		
		totalEnemiesKilledJumpingBig = totalEnemiesKilledJumpingBig + (bestEnemiesKilledJumpingBigT - gameStats[13]);
		
		int bestEnemiesKilledGunBigT = gameStats[3];
		if(bestEnemiesKilledGunBigT > bestEnemiesKilledGunBig)
		{
			bestEnemiesKilledGunBig = bestEnemiesKilledGunBigT;
		}		
		totalEnemiesKilledGunBig = totalEnemiesKilledGunBig + (bestEnemiesKilledGunBigT - gameStats[14]);
		
		int bestRestOfEnemiesBigT = gameStats[4];		
		if(bestRestOfEnemiesBigT > bestRestOfEnemiesBig)
		{
			bestRestOfEnemiesBig = bestRestOfEnemiesBigT;
		}		
		totalRestOfEnemiesBig = totalRestOfEnemiesBig + (bestRestOfEnemiesBigT - gameStats[15]);
		
		
		
		int bestEnemiesKilledSlidingSmallT = gameStats[5];
		
		if(bestEnemiesKilledSlidingSmallT > bestEnemiesKilledSlidingSmall)
		{
			bestEnemiesKilledSlidingSmall = bestEnemiesKilledSlidingSmallT;
		}		
		totalEnemiesKilledSlidingSmall = totalEnemiesKilledSlidingSmall + (bestEnemiesKilledSlidingSmallT - gameStats[16]);
				
		int bestEnemiesKilledJumpingSmallT = gameStats[6];
		if(bestEnemiesKilledJumpingSmallT > bestEnemiesKilledJumpingSmall)
		{
			bestEnemiesKilledJumpingSmall = bestEnemiesKilledJumpingSmallT;
		}		
		totalEnemiesKilledJumpingSmall = totalEnemiesKilledJumpingSmall + (bestEnemiesKilledJumpingSmallT - gameStats[17]);
				
		int bestEnemiesKilledGunSmallT = gameStats[7];
		if(bestEnemiesKilledGunSmallT > bestEnemiesKilledGunSmall)
		{
			bestEnemiesKilledGunSmall = bestEnemiesKilledGunSmallT;
		}		
		totalEnemiesKilledGunSmall = totalEnemiesKilledGunSmall + (bestEnemiesKilledGunSmallT - gameStats[18]);
				
		int bestRestOfEnemiesSmallT = gameStats[8];		
		if(bestRestOfEnemiesSmallT > bestRestOfEnemiesSmall)
		{
			bestRestOfEnemiesSmall = bestRestOfEnemiesSmallT;
		}		
		totalRestOfEnemiesSmall = totalRestOfEnemiesSmall + (bestRestOfEnemiesSmallT - gameStats[19]);
		

		
		
		int bestRopeSwingsT = gameStats[9];
		if(bestRopeSwingsT > bestRopeSwings)
		{
			bestRopeSwings = bestRopeSwingsT;
		}		
		totalRopeSwings = totalRopeSwings + (bestRopeSwingsT - gameStats[20]);		
			
		int bestDistanceGameT = gameStats[10];
		if(bestDistanceGameT > bestDistanceGame)
		{
			bestDistanceGame = bestDistanceGameT;
		}		
		totalDistance = totalDistance + (bestDistanceGameT - gameStats[21]);			
			
			
		int bestJewelGameT = gameStats[11];
		if(bestJewelGameT > bestJewelGame)
		{
			bestJewelGame = bestJewelGameT;
		}		
		
		// Both jewel totals get the same delta, gameStats[11] minus gameStats[22].
		totalJewelsLeft = totalJewelsLeft + (bestJewelGameT - gameStats[22]);
		lifetimeJewels	= lifetimeJewels  + (bestJewelGameT - gameStats[22]);

		
		// The best-run total uses the raw counts in entries 1–8, without subtracting entries
		// 12–19.
		if(bestEnemiesKilledInAGame < (bestEnemiesKilledSlidingBigT + bestEnemiesKilledSlidingSmallT + bestEnemiesKilledJumpingBigT + bestEnemiesKilledJumpingSmallT + bestEnemiesKilledGunBigT + bestEnemiesKilledGunSmallT + bestRestOfEnemiesBigT + bestRestOfEnemiesSmallT))
		{
			bestEnemiesKilledInAGame = bestEnemiesKilledSlidingBigT + bestEnemiesKilledSlidingSmallT + bestEnemiesKilledJumpingBigT + bestEnemiesKilledJumpingSmallT + bestEnemiesKilledGunBigT + bestEnemiesKilledGunSmallT + bestRestOfEnemiesBigT + bestRestOfEnemiesSmallT;
		}
		
		// This sets GameController's copy. Game.totalOverallEnemiesKilled is refreshed inside the
		// SaveGameSettings call below.
		GameController.totalOverallEnemiesKilled = totalEnemiesKilledSlidingBig + totalEnemiesKilledJumpingBig + totalEnemiesKilledGunBig + totalRestOfEnemiesBig +  totalEnemiesKilledSlidingSmall + totalEnemiesKilledJumpingSmall + totalEnemiesKilledGunSmall + totalRestOfEnemiesSmall;
		
		
		// Saves and flushes before the achievement checks, so any flags those checks write are not
		// covered by this flush.
		SaveGameSettings();
		
		checkAndUnlockAcheivements();
			
	}
	#endregion
	
	#region Achievement Unlock
	/// <summary>
	/// Compares GameController.multiplierGame with five thresholds: 15, 20, 30, 40 and 55 for
	/// achievements 0 to 4. Each achievement that is not yet completed and whose threshold is met
	/// is marked and reported. For example, with a multiplier of 32, achievements 0, 1 and 2 unlock
	/// if they were still open, while 3 and 4 stay locked. achievementsCompleted needs at least
	/// five entries.
	/// </summary>
	public static void checkAndUnlockAcheivements(bool SocialCheck = true)
    {
		int index = 0;
		if((ScoresDemo.achievementsCompleted[index] == false) && (GameController.multiplierGame >= 15))
		{
			Game.setAchievementStatus(true, index);
			MenuScreenScript.ReportAch(index);
		}
		
		index = 1;
		if((ScoresDemo.achievementsCompleted[index] == false) && (GameController.multiplierGame >= 20))
		{
			Game.setAchievementStatus(true, index);
			MenuScreenScript.ReportAch(index);
		}
		
		index = 2;
		if((ScoresDemo.achievementsCompleted[index] == false) && (GameController.multiplierGame >= 30))
		{
			Game.setAchievementStatus(true, index);
			MenuScreenScript.ReportAch(index);
		}
		
		index = 3;
		if((ScoresDemo.achievementsCompleted[index] == false) && (GameController.multiplierGame >= 40))
		{
			Game.setAchievementStatus(true, index);
			MenuScreenScript.ReportAch(index);
		}
		
		index = 4;
		if((ScoresDemo.achievementsCompleted[index] == false) && (GameController.multiplierGame >= 55))
		{
			Game.setAchievementStatus(true, index);
			MenuScreenScript.ReportAch(index);
		}
	}
	#endregion
}
