/// <summary>
/// Five scenes with fixed values 0 through 4 in the listed order.
/// </summary>
public enum Scenes{
	SplashScreen 	= 0,
	MainMenu		= 1,
	LevelSelection  = 2,
	PlayerSelection = 3,
	GamePlay		= 4,

}
