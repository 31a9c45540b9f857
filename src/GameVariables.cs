/// <summary>
/// The achievements, one per multiplier threshold that Game.checkAndUnlockAcheivements checks, in
/// the same order.
/// </summary>
public class GameVariables {

	/// <summary>
	/// Five achievements at multipliers 15, 20, 30, 40 and 55, paying 100 to 500 in steps of 100.
	/// Their Android ids are read from ScoresDemo.googleAchievementIds at indexes 0 to 4. That
	/// array therefore needs at least five entries when this static field initializes, or this
	/// class's static initialization fails.
	/// </summary>
	public static GameAchievement[] achievements = new GameAchievement[] {
		new GameAchievement ("Multiplier 15", "Reach a multiplier of 15", ScoresDemo.googleAchievementIds[0], "com.velrinor.ninjamission.multiplier15", 100),
		new GameAchievement ("Multiplier 20", "Reach a multiplier of 20", ScoresDemo.googleAchievementIds[1], "com.velrinor.ninjamission.multiplier20", 200),
		new GameAchievement ("Multiplier 30", "Reach a multiplier of 30", ScoresDemo.googleAchievementIds[2], "com.velrinor.ninjamission.multiplier30", 300),
		new GameAchievement ("Multiplier 40", "Reach a multiplier of 40", ScoresDemo.googleAchievementIds[3], "com.velrinor.ninjamission.multiplier40", 400),
		new GameAchievement ("Multiplier 55", "Reach a multiplier of 55", ScoresDemo.googleAchievementIds[4], "com.velrinor.ninjamission.multiplier55", 500),
	};
}
