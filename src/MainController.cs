using UnityEngine;

/// <summary>
/// The start of the program: loads the saved data, starts the lobby music and shows the main
/// menu; starts and leaves the game.
/// </summary>
public class MainController : MonoBehaviour
{
	public XpGrant xpGrant = new XpGrant();

	private static MainController myInstance;

	public static MainController Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(MainController)) as MainController;
			}
			return myInstance;
		}
	}

	void Awake()
	{
		myInstance = this;
	}

	void Start()
	{
		SaveManager.CreateAndLoadData();
		SoundController.Instance.playBackgroundMusic(true);
		TutorialManager.Instance.gameObject.SetActive(false);
		disableGameController();
		GUIManager.Instance.prepareGameStart(SaveManager.isFirstTime());
	}

	public bool isTutorialComplete()
	{
		return SaveManager.isTutorialComplete();
	}

	public void LogEvent(string category, int value, string action, string label, string s1, string s2, string s3)
	{
		Debug.Log("Event: " + category + " " + action + " " + label + " " + value);
	}

	public void showExitDialogPopUp()
	{
		GUIManager.Instance.toggleExitPopup();
	}

	/// <summary>
	/// Turns the camera to the batsman, shows the HUD and starts the innings.
	/// </summary>
	public void StartGame()
	{
		SoundController.Instance.stopBackgroundMusic();
		SoundController.Instance.playBackgroundMusic(false);
		GameController.Instance.enabled = true;
		GameController.Instance.MainMenuCamera.GetComponent<Move_Camera>().StartMoving();
		GUIManager.Instance.prepareInGame(true);
		GameController.Instance.StartInnings();
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void disableGameController()
	{
		GameController.Instance.SetCurrentState(GAMESTATE.NONE);
		GameController.Instance.enabled = false;
	}
}
