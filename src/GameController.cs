using UnityEngine;
using System.Collections;

/// <summary>
/// The innings: countdown, clock, score, HUD and end. Its object also holds the CameraShake and
/// DifficultRamp that the balls and targets use.
/// </summary>
public class GameController : MonoBehaviour
{
	public BatControl batController;
	public Ball_Generator ballGenerator;
	public Target_System targetSystem;
	public TutorialManager tutorialManager;
	public float inningsTime = 60;
	public float Total_Time;
	public float bonusTime = 5;
	public GameObject BatHitFX;
	public bool EndSession;
	public GameObject MainMenuCamera;
	public GameObject countDownTimer;
	public Ball_FX_Text fxText;
	public PlayScoreAnimations scoreAnimation;
	public GameObject runsLabel;
	public GameObject timeLabel;

	GAMESTATE currentState = GAMESTATE.NONE;
	int score;
	Vector3 fxPosition;
	Vector3 fxScale;

	private static GameController myInstance;

	public static GameController Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GameController)) as GameController;
			}
			return myInstance;
		}
	}

	void Awake()
	{
		myInstance = this;
		Total_Time = inningsTime;
	}

	void Start()
	{
		fxPosition = fxText.transform.localPosition;
		fxScale = fxText.transform.localScale;
	}

	void Update()
	{
		if (currentState == GAMESTATE.GAMEPLAY && !EndSession)
		{
			Total_Time -= Time.deltaTime;
			if (Total_Time <= 0)
			{
				EndInnings();
			}
		}
		if (currentState != GAMESTATE.NONE)
		{
			GUIManager.Instance.updateinGameHUD(((int)Total_Time).ToString(), score.ToString());
		}
	}

	public int getCurrentScore()
	{
		return score;
	}

	public GAMESTATE GetCurrentState()
	{
		return currentState;
	}

	public void SetCurrentState(GAMESTATE state)
	{
		currentState = state;
	}

	/// <summary>
	/// A fresh innings: score, clock, balls, boards and difficulty start again; the tutorial
	/// comes first while it is not complete, else the countdown.
	/// </summary>
	public void StartInnings()
	{
		StopAllCoroutines();
		score = 0;
		Total_Time = inningsTime;
		EndSession = false;
		Time.timeScale = 1;
		ClearBalls();
		// The first tier's airship range is set before the target system draws from it, and its
		// boards are queued again once the target system has cleared them.
		GetComponent<DifficultRamp>().reset();
		targetSystem.reset();
		targetSystem.enabled = true;
		GetComponent<DifficultRamp>().reset();
		ballGenerator.reset();
		if (!MainController.Instance.isTutorialComplete())
		{
			currentState = GAMESTATE.GAMETUTORIAL;
			GUIManager.Instance.pauseButton.SetActive(true);
			TutorialManager.Instance.StartTutorial();
			return;
		}
		StartCoroutine(CountDown());
	}

	/// <summary>
	/// Takes every ball off the field, so none left from before acts on what comes next.
	/// </summary>
	public void ClearBalls()
	{
		foreach (Ball_Movement ball in FindObjectsOfType(typeof(Ball_Movement)))
		{
			Destroy(ball.gameObject);
		}
		ballGenerator.currentballs.Clear();
		batController.setCurrentBall(null);
	}

	IEnumerator CountDown()
	{
		currentState = GAMESTATE.GAMECOUNTDOWN;
		countDownTimer.SetActive(true);
		for (int i = 3; i > 0; i--)
		{
			countDownTimer.GetComponent<UILabel>().text = i.ToString();
			yield return new WaitForSeconds(1);
		}
		countDownTimer.SetActive(false);
		currentState = GAMESTATE.GAMEPLAY;
		GUIManager.Instance.pauseButton.SetActive(true);
		ballGenerator.TurnOnGenerator();
	}

	/// <summary>
	/// The finish menu reads the old best score and level first; the best score and the
	/// experience are saved after it.
	/// </summary>
	void EndInnings()
	{
		Total_Time = 0;
		currentState = GAMESTATE.GAMEEND;
		ballGenerator.TurnOffGenerator();
		ClearBalls();
		GUIManager.Instance.ShowEnd();
		SaveManager.SetBestScore(score);
		MainController.Instance.xpGrant.grantXp(score);
		if (SaveManager.isFirstTime())
		{
			SaveManager.resetFirstTime();
		}
	}

	public void UpdateScore(int runs)
	{
		score += runs;
		GUIManager.Instance.ingameGUI.updateCurrentScore(score.ToString());
	}

	/// <summary>
	/// A runs label flies from the world point to the HUD score and adds the runs on arrival.
	/// </summary>
	public void UpdateScore(int runs, Vector3 worldPos)
	{
		GameObject label = MakeLabel(runsLabel, "+" + runs, worldPos, Color.white);
		label.GetComponent<Runs_Translate>().RunsToBeAdded = runs;
	}

	/// <summary>
	/// Adds (or takes) the bonus seconds at once and flies a label like the bomb ball's.
	/// </summary>
	public void UpdateTime(bool add, Vector3 worldPos)
	{
		float seconds = add ? bonusTime : -bonusTime;
		Total_Time += seconds;
		GameObject label = MakeLabel(timeLabel, (add ? "+" : "") + seconds + "s", worldPos, add ? Color.green : Color.red);
		label.GetComponent<Time_Translate>().TimeToBeAdded = seconds;
	}

	GameObject MakeLabel(GameObject prefab, string text, Vector3 worldPos, Color color)
	{
		GameObject label = (GameObject)Instantiate(prefab, new Vector3(.5f, .5f, 0), Quaternion.identity);
		label.guiText.text = text;
		label.guiText.color = color;
		// Same offset from the centred label as Bomb_Ball's.
		Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
		screenPos.y = Screen.height - screenPos.y;
		label.guiText.pixelOffset = new Vector2(screenPos.x - Screen.width / 2, Screen.height / 2 - screenPos.y);
		return label;
	}

	/// <summary>
	/// The word for a hit: 0 a miss, 1, 3, 4 or 6 runs, 12 the airship.
	/// </summary>
	public void FXText(int n)
	{
		TextMesh text = fxText.GetComponent<TextMesh>();
		switch (n)
		{
			case 0:
				text.text = "Miss!";
				text.color = fxText.miss;
				break;
			case 1:
				text.text = "Bad!";
				text.color = fxText.bad;
				break;
			case 3:
				text.text = "Good!";
				text.color = fxText.good;
				break;
			case 4:
				text.text = "Perfect!";
				text.color = fxText.perfect;
				break;
			default:
				text.text = n == 12 ? "Bullseye!" : "Wow!";
				text.color = fxText.wow;
				break;
		}
		fxText.transform.localPosition = fxPosition;
		fxText.transform.localScale = fxScale;
		fxText.start = true;
		scoreAnimation.StartAnimation(n);
	}
}
