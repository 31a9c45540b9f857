/// <summary>
/// The two screens the game switches between: the menu and play.
/// </summary>
public enum GameScreens {
	Menu,
	Play
}
