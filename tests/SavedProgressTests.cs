// Saved progress through the PlayerPrefs file, the reset, the older Android save's migration, and
// the stars per mission.
using System;
using System.IO;
using System.Linq;
using NinjaMission;
using UnityEngine;
using Xunit;

public class SavedProgressTests
{
	[Fact]
	public void ProgressSurvivesARestartThroughThePlayerPrefsFile()
	{
		Play.Fresh();
		// The statics are set by hand and written by SaveGameSettings. The reload reads them back,
		// and the -1 music setting also mutes the gameplay music.
		Game.totalJewelsLeft = 120;
		Game.bestScore = 42;
		Game.musicMuted = -1;
		Game.gamesPlayed = 7;
		GameController.multiplierGame = 16;
		Game.SaveGameSettings();

		Play.Fresh(keepData: true);
		Assert.Equal(120, Game.totalJewelsLeft);
		Assert.Equal(42, Game.bestScore);
		Assert.Equal(-1, Game.musicMuted);
		Assert.Equal(7, Game.gamesPlayed);
		Assert.Equal(16, GameController.multiplierGame);
		Assert.True(AudioManager.instance.gameplayMusic.mute);
		Play.NoErrors();
	}

	[Fact]
	public void ResetSettingsWipesEveryKeyAndMarksTheSaveCurrent()
	{
		Play.Fresh();
		Game.bestScore = 42;
		Game.gamesPlayed = 3;
		// Stars for map 0, mission 1 are saved too, so the reset has to clear them as well.
		Game.SaveStarValue(0, 1, 2);
		Game.SaveGameSettings();
		Game.ResetSettings();

		Play.Fresh(keepData: true);
		Assert.Equal(0, Game.bestScore);
		Assert.Equal(0, Game.gamesPlayed);
		Assert.Equal(0, Game.LoadStarValue(0, 1));
		// After the reset, playedBefore is 1, which marks the save as current.
		Assert.Equal(1, PlayerPrefs.GetInt("playedBefore"));
	}

	/// <summary>
	/// Writes an XML file in the Android shared-preferences layout at gamePrefOldAndroid's path,
	/// with the given powerUpsStatus list.
	/// </summary>
	static void WriteOldSave(string powerUps)
	{
		string path = gamePrefOldAndroid.FilePath();
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// objectiveArray has 100 entries, all 0 except a 1 at index 4 and a 2 at index 5. The
		// migration test shows that only the 1 becomes true.
		string objectives = string.Join(",", Enumerable.Range(0, 100).Select(i => i == 4 ? "1" : i == 5 ? "2" : "0"));
		File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8' standalone='yes' ?>\n<map>\n" +
			"<int name=\"playedBefore\" value=\"1\" />\n<int name=\"highScore\" value=\"250\" />\n" +
			"<string name=\"powerUpsStatus\">" + powerUps + "</string>\n" +
			"<string name=\"objectiveArray\">" + objectives + "</string>\n" +
			"<int name=\"characterType\" value=\"2\" />\n<boolean name=\"heroineCharacter\" value=\"true\" />\n" +
			"<int name=\"totalGamesPlayed\" value=\"12\" />\n<int name=\"totalEnemiesKilledGunSmall\" value=\"5\" />\n" +
			"<int name=\"totalDistance\" value=\"900\" />\n<int name=\"multiplierGame\" value=\"32\" />\n</map>\n");
	}

	[Fact]
	public void AnOlderAndroidSaveIsMigratedOnTheFirstLoad()
	{
		Play.Fresh();
		WriteOldSave("1,0,2,0,3,0,4,5");
		Play.Fresh(keepData: true);

		Assert.Equal(250, Game.bestScore);
		// The eight power-up values come over as ints. The boolean true becomes 1, and the absent
		// hero2Character becomes 0.
		Assert.Equal(new[] { 1, 0, 2, 0, 3, 0, 4, 5 }, Common.powerUpsStatus);
		Assert.True(GameController.objectiveArray[4]);
		Assert.False(GameController.objectiveArray[5]);
		Assert.Equal(2, Game.characterType);
		Assert.Equal(1, Game.heroineCharacter);
		Assert.Equal(0, Game.hero2Character);
		Assert.False(Game.tutorialOn);
		Assert.Equal(12, Game.gamesPlayed);
		Assert.Equal(5, Game.totalEnemiesKilledGunSmall);
		Assert.Equal(900, Game.totalDistance);
		Assert.Equal(32, GameController.multiplierGame);
		Play.NoErrors();

		// Once saved in the current format, the older store is not read again.
		Game.bestScore = 300;
		Game.SaveGameSettings();
		Play.Fresh(keepData: true);
		Assert.Equal(300, Game.bestScore);
	}

	[Fact]
	public void AShortPowerUpsListFailsTheMigration()
	{
		Play.Fresh();
		WriteOldSave("1,2,3");
		Assert.Throws<IndexOutOfRangeException>(() => Game.LoadGameSettings());
	}

	[Fact]
	public void StarsKeepTheBestPerMissionAndTheTotalSumsTheMaps()
	{
		Play.Fresh();
		// A lower score does not replace a higher one for the same mission: saving 2 and then 1
		// keeps 2, and totalStars follows the best.
		Game.SaveStarValue(0, 3, 2);
		Game.SaveStarValue(0, 3, 1);
		Assert.Equal(2, Game.LoadStarValue(0, 3));
		Assert.Equal(2, Game.totalStars);

		Game.SaveStarValue(0, 3, 3);
		Assert.Equal(3, Game.totalStars);
		// The total adds 3 from map 0 and 4 from map 2, making 7, while the 9 saved for map 3 adds
		// nothing.
		Game.SaveStarValue(2, 13, 4);
		Game.SaveStarValue(3, 0, 9);
		Assert.Equal(7, Game.LoadTotalStars());
		// A mission that was never saved reads 0.
		Assert.Equal(0, Game.LoadStarValue(1, 5));
	}
}
