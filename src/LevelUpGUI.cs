using UnityEngine;

/// <summary>
/// The level-up screen: the new level.
/// </summary>
public class LevelUpGUI : MonoBehaviour
{
	public UILabel level;

	public void initializeUI()
	{
		level.text = SaveManager.GetLevel().ToString();
	}
}
