/// <summary>
/// The experience behind MainController.xpGrant: a game grants score / 10, each level needs
/// xpPerLevel times the level, and both are kept through SaveManager.
/// </summary>
public class XpGrant
{
	public int xpPerLevel = 20;
	bool levelUp;

	public int getPlayerLevel()
	{
		return SaveManager.GetLevel();
	}

	public float getPlayerXpPercent()
	{
		return (float)SaveManager.GetPlayerXp() / (xpPerLevel * SaveManager.GetLevel());
	}

	public bool isLevelUp()
	{
		return levelUp;
	}

	public void resetLevelUp()
	{
		levelUp = false;
	}

	public void grantXp(int score)
	{
		int xp = SaveManager.GetPlayerXp() + score / 10;
		int level = SaveManager.GetLevel();
		levelUp = false;
		while (xp >= xpPerLevel * level)
		{
			xp -= xpPerLevel * level;
			level++;
			levelUp = true;
		}
		SaveManager.SetPlayerLevel(level);
		SaveManager.SetPlayerXp(xp);
	}
}
