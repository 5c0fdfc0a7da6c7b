/*
 * Runs the end-of-game screen. initializeUI fills in the score, the best score, a message chosen
 * by score band and the XP level and percent, and starts the tweens that move and scale the
 * XP-gain label. updateAfterAnimation then hides that label, reads the level and percent again and
 * sets the animate flag. Update then grows the bar by 0.01 per frame. On a level-up the bar fills
 * to 1, resets to 0 and opens the level-up screen; otherwise it stops at xpPercent.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Finish menu GUI.
/// </summary>
public class FinishMenuGUI : MonoBehaviour {

	public UILabel xpValue;
	public UILabel bestScore;
	public UILabel coins;
	public float xpPercent;
	public UILabel currentScore;
	public UILabel congratsText;
	public UILabel currentXpIncrease;
	public GameObject xpIncrease;
	public GameObject closePlayButton;
	public GameObject shareButton;
	public GameObject playNowButton;
	public UIProgressBar xpBar;
	public TweenPosition currentXPTween;
	public TweenScale currentXPScale;
	public TweenPosition topBarTween;
	public UIPlayTween playAnimation;
	public GameObject xpPosition;
	/// <summary>
	/// Update moves the bar only while this is true; startProgressAnimation sets it and Update
	/// clears it when the bar reaches its target.
	/// </summary>
	bool animate;

	// Use this for initialization
	void Awake () {
		shareButton.SetActive(false);
		closePlayButton.SetActive(false);
		playNowButton.SetActive(true);
	}

	void OnEnable() {
		// resetOnPlay makes each enable replay the intro tweens from their start.
		playAnimation.resetOnPlay = true;
		playAnimation.Play(true);
	}

	/// <summary>
	/// As an IEnumerator this only waits and deactivates when run through StartCoroutine.
	/// </summary>
	public IEnumerator hideSelf() {
		yield return new WaitForSeconds(0.3f);
		gameObject.SetActive(false);
	}

	public void animateIn() {
		SoundController.Instance.showMenuSound();
		gameObject.SetActive(true);
	}


	public void animateOut() {
		SoundController.Instance.showMenuSound();
		playAnimation.resetOnPlay = true;
		// Play(false) runs the same tweens in reverse.
		playAnimation.Play(false);
	}

	public void initializeUI() {
		int currentScore = GameController.Instance.getCurrentScore();
		int bestScoreInt = SaveManager.GetBestScore();

		this.currentScore.text = currentScore.ToString();

		// For example, a score of 150 gives "Centurion!"; the check below replaces the message
		// when the best score is beaten.
		if(currentScore == 0) {
			congratsText.text = "Duck!";
		}else if(currentScore < 50) {
			congratsText.text = "Nice Try!";
		}else if(currentScore < 100) {
			congratsText.text = "Fantastic Game!";
		}else if(currentScore < 200) {
			congratsText.text = "Centurion!";
		}else if(currentScore < 300) {
			congratsText.text = "Well Played!";
		}else if(currentScore < 400) {
			congratsText.text = "Good Innings!";
		}else if(currentScore < 500) {
			congratsText.text = "Super Innings!";
		}else if(currentScore < 600) {
			congratsText.text = "Jhakhass!";
		}else if(currentScore < 700) {
			congratsText.text = "Stunning Shots!";
		}else if(currentScore < 800) {
			congratsText.text = "Marvellous Innings!";
		}else if(currentScore < 900) {
			congratsText.text = "On Fire!";
		}else {
			congratsText.text = "Master Blaster!";
		}

		

		// Beating the best must be strictly greater, so a tie keeps the banded message. The label
		// shows the new best, but nothing is saved here.
		if(currentScore > bestScoreInt) {
			congratsText.text = "New Best Score!";
			bestScore.text = currentScore.ToString();
		}else {
			bestScore.text = bestScoreInt.ToString();
		}

		// Share and close buttons replace Play Now only for a new best when SaveManager reports
		// this is not the first time.
		if(currentScore > bestScoreInt && ! SaveManager.isFirstTime()) {
			shareButton.SetActive(true);
			closePlayButton.SetActive(true);
			playNowButton.SetActive(false);
		}else {
			shareButton.SetActive(false);
			closePlayButton.SetActive(false);
			playNowButton.SetActive(true);
		}

		// Integer division, so a score of 57 shows a gain of 5.
		currentXpIncrease.text = (GameController.Instance.getCurrentScore()/10).ToString();
		xpValue.text = MainController.Instance.xpGrant.getPlayerLevel().ToString();
		xpPercent = MainController.Instance.xpGrant.getPlayerXpPercent();
		xpBar.value = xpPercent;
		xpIncrease.SetActive(true);

		currentXPTween.to = xpPosition.transform.localPosition;
		currentXPTween.PlayForward();
		currentXPScale.PlayForward();

		SoundController.Instance.playGameFinish();
	}

	public void shareClicked() {
		shareButton.SetActive(false);
		playNowButton.SetActive(true);
	}

	void  Update () {
		if(animate) {
			if(MainController.Instance.xpGrant.isLevelUp()) {
				if(xpBar.value < 1) {
					// At 0.01 per frame, an empty bar takes about 100 frames to fill, depending on
					// frame rate.
					xpBar.value = xpBar.value + 0.01f;
				}else {
					// Stops at 0 after a level-up; the bar is not refilled to the new percent
					// here.
					xpBar.value = 0;
					animate = false;
					MainController.Instance.xpGrant.resetLevelUp();
					GUIManager.Instance.showLevelUpScreen();
				}
			}else {
				// If xpPercent is at or below the bar's value, the animation stops on the next
				// frame.
				if(xpBar.value < xpPercent) {
					xpBar.value = xpBar.value + 0.01f;
				}else {
					animate = false;
				}
			}
		}
	}

	public void swallowTouch() {

	}

	public void startProgressAnimation() {
		animate = true;
	}

	public void updateAfterAnimation() {
		SoundController.Instance.playGameGrantXp();
		currentXPTween.ResetToBeginning();
		currentXPScale.ResetToBeginning();
		xpIncrease.SetActive(false);
		xpValue.text = MainController.Instance.xpGrant.getPlayerLevel().ToString();
		xpPercent = MainController.Instance.xpGrant.getPlayerXpPercent();
		startProgressAnimation();
	}
}
