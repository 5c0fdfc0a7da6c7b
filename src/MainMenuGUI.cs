using UnityEngine;

/// <summary>
/// The main menu: best score, level and coins from the saved data.
/// </summary>
public class MainMenuGUI : MonoBehaviour
{
	public UILabel bestScore, level, coins;

	public void initializeUI()
	{
		bestScore.text = SaveManager.GetBestScore().ToString();
		level.text = SaveManager.GetLevel().ToString();
		coins.text = SaveManager.GetCoins().ToString();
	}
}
