using UnityEngine;

/// <summary>
/// The in-game HUD: time left, score and the pause button. The time turns red for redTime
/// seconds when seconds are lost.
/// </summary>
public class InGameHUDGui : MonoBehaviour
{
	public UILabel currentTime, currentScore;
	public GameObject pauseButton;
	public float redTime = 1;
	float redTimer;

	void Update()
	{
		if (redTimer > 0)
		{
			redTimer -= Time.deltaTime;
			if (redTimer <= 0)
			{
				currentTime.color = Color.white;
			}
		}
	}

	public void makeTextRed()
	{
		currentTime.color = Color.red;
		redTimer = redTime;
	}

	public void hideCurrentScore()
	{
		currentScore.gameObject.SetActive(false);
	}

	public void showCurrentScore()
	{
		currentScore.gameObject.SetActive(true);
	}

	public void hidePauseButton()
	{
		pauseButton.SetActive(false);
	}

	public void updateCurrentTime(string time)
	{
		currentTime.text = time;
	}

	public void updateCurrentScore(string score)
	{
		currentScore.text = score;
	}
}
