/// <summary>
/// The states a run can be in; Ready is the default (0).
/// </summary>
public enum GameState {
	Ready,
	Running,
	Paused,
	Stand,
	GameOver,
	Restart
}
