using UnityEngine;

/// <summary>
/// Pause, resume, restart and quit to the main menu: the state, the time scale, the pause menu
/// and a fresh innings.
/// </summary>
public class LevelManager : MonoBehaviour
{
	GAMESTATE pausedState;

	private static LevelManager myInstance;

	public static LevelManager Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
			}
			return myInstance;
		}
	}

	public void PauseGame()
	{
		pausedState = GameController.Instance.GetCurrentState();
		GameController.Instance.SetCurrentState(GAMESTATE.GAMEPAUSED);
		Time.timeScale = 0;
		GUIManager.Instance.showPauseMenu(true);
	}

	public void ResumeGame()
	{
		GameController.Instance.SetCurrentState(pausedState);
		Time.timeScale = 1;
		GUIManager.Instance.showPauseMenu(false);
		GUIManager.Instance.pauseMenu.StartCoroutine(GUIManager.Instance.pauseMenu.hideSelf());
		GUIManager.Instance.pauseButton.SetActive(true);
	}

	/// <summary>
	/// The swipes paused with the game come back. The pause menu is hidden at once, so its
	/// closing tween never ends: it is marked done here, as GUIManager.QuitToMain does.
	/// </summary>
	public void Restart()
	{
		Time.timeScale = 1;
		PlayerManager.Instance.Resume();
		GUIManager.Instance.pauseMenu.onAnimationDone();
		GUIManager.Instance.prepareInGame(true);
		GameController.Instance.StartInnings();
	}

	public void QuitToMain()
	{
		Time.timeScale = 1;
		PlayerManager.Instance.Resume();
		TutorialManager.Instance.gameObject.SetActive(false);
		GameController.Instance.ClearBalls();
		GUIManager.Instance.prepareGameStart(false);
	}
}
