using UnityEngine;
using System.Collections;

/// <summary>
/// Leads a first-time player through a few balls, each at a set board "target"+n; a ball that
/// goes past unhit is bowled again. At the end the tutorial is marked complete.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public GameObject currentBall;
	public bool hasHitTarget;
	public int[] tutorialTargets = { 1, 2, 3 };
	public float ballDelay = 1.5f;
	int step = -1;
	bool bowled;

	private static TutorialManager myInstance;

	/// <summary>
	/// Set in Awake, so it is there even while the object is off.
	/// </summary>
	public static TutorialManager Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(TutorialManager)) as TutorialManager;
			}
			return myInstance;
		}
	}

	void Awake()
	{
		myInstance = this;
	}

	void Update()
	{
		if (bowled && currentBall && currentBall.GetComponent<Ball_Movement>().oncechange && !currentBall.GetComponent<Ball_Movement>().oncehit)
		{
			StartCoroutine(NextBall());
		}
	}

	public void StartTutorial()
	{
		gameObject.SetActive(true);
		step = 0;
		GUIManager.Instance.resetFTUEObjects();
		StartCoroutine(NextBall());
	}

	IEnumerator NextBall()
	{
		bowled = false;
		currentBall = null;
		yield return new WaitForSeconds(ballDelay);
		GameController.Instance.targetSystem.Clear();
		GameController.Instance.targetSystem.GenerateForTutorial(tutorialTargets[step]);
		GameController.Instance.ballGenerator.GenerateBallForTutorial();
		bowled = true;
	}

	public int getTargetPosition()
	{
		if (step < 0 || step >= tutorialTargets.Length)
		{
			return -1;
		}
		return tutorialTargets[step];
	}

	public void SetSwipeDone()
	{
		GUIManager.Instance.hideFTUEObjects();
	}

	public void nextBallTutorial()
	{
		step++;
		if (step < tutorialTargets.Length)
		{
			StartCoroutine(NextBall());
			return;
		}
		step = -1;
		bowled = false;
		SaveManager.markTutorialComplete();
		GUIManager.Instance.showTutorialFinishMenu(true);
	}
}
