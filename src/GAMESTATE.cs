/// <summary>
/// The state of the innings, read by GUIManager's back key and Ball_Generator.
/// </summary>
public enum GAMESTATE
{
	NONE,
	GAMESTART,
	GAMECOUNTDOWN,
	GAMEPLAY,
	GAMEPAUSED,
	GAMEEND,
	GAMETUTORIAL
}
