using UnityEngine;
using System;

/// <summary>
/// Caches progress and settings in statics. The Set methods write through to PlayerPrefs and save
/// at once.
/// </summary>
public static class SaveManager
{
	/// <summary>
	/// These defaults hold until CreateAndLoadData runs, so call it before any getter.
	/// </summary>
	static int bestScore;
	static int coinAmount = 1500;
	static int playerLevel = 1;
	static int playerXp = 1;
	static bool isSoundOn=true;
	static bool isMusicOn=true;
	static bool isVibrationOn=true;

	public static void CreateAndLoadData()
	{
		// A stored "Player Level" is the sign that data was already created.
		if(PlayerPrefs.HasKey("Player Level"))
		{
			LoadData();
		}
		else{
			// CreateData writes only to storage. The statics already hold the same defaults, so
			// keep both in step.
			CreateData();
		}
	}

	//to create new entries in the storage
	public static void CreateData()
	{
		PlayerPrefs.SetInt("Player Level",1);
		PlayerPrefs.SetInt("Player Xp",1);
		PlayerPrefs.SetInt("Best Score", 0);
		PlayerPrefs.SetInt("Coin amount",1500);
		//settings set to on by default
		PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.SetInt("Music",1);
		PlayerPrefs.SetInt("Vibration",1);
		//set the first time variable
		PlayerPrefs.SetInt("FirstTime",1);
		PlayerPrefs.Save();
	}


	//load older data from the storage
	static void LoadData()
	{
		playerLevel = PlayerPrefs.GetInt("Player Level");
		playerXp = PlayerPrefs.GetInt("Player Xp");
		coinAmount = PlayerPrefs.GetInt("Coin amount");
		bestScore = PlayerPrefs.GetInt("Best Score");
		//settings
		isSoundOn = (PlayerPrefs.GetInt("Sound") == 1)?true:false;
		isMusicOn = (PlayerPrefs.GetInt("Music") == 1)?true:false;
		isVibrationOn = (PlayerPrefs.GetInt("Vibration") == 1)?true:false;
		//we have loaded the data from the memory
	}

	public static int GetLevel()
	{
		return playerLevel;
	}

	//returns time when xp was awarded for holding best score, in seconds since 1970.
	//returns negative value if not found
	public static int lastBestScoreXpGrantTime()
	{
		if(PlayerPrefs.HasKey("Best Score Grant"))
		{
			return PlayerPrefs.GetInt("Best Score Grant");
		}
		// -1 means the key was never written.
		return -1;
	}

	public static void setBestScoreXpGranted()
	{
		PlayerPrefs.SetInt("Best Score Grant",(int)(System.DateTime.UtcNow-new System.DateTime(1970,1,1)).TotalSeconds);
		PlayerPrefs.Save();
	}
	
	public static int GetPlayerXp()
	{
		return playerXp;
	}
	
	public static int GetCoins()
	{
		return coinAmount;
	}
	public static int GetBestScore()
	{
		return bestScore;
	}
	public static bool soundSetting()
	{
		return isSoundOn;
	}
	public static bool musicSetting()
	{
		return isMusicOn;
	}
	public static bool vibrationSetting()
	{
		return isVibrationOn;
	}

	//setters
	public static void SetPlayerLevel(int level)
	{
		playerLevel = level;
		PlayerPrefs.SetInt("Player Level", playerLevel);
		PlayerPrefs.Save();

	}

	public static void SetPlayerXp(int xp)
	{
		playerXp = xp;
		PlayerPrefs.SetInt("Player Xp", playerXp);
		PlayerPrefs.Save();
	}
	public static void SetCoins(int amount)
	{
		coinAmount = amount;
		PlayerPrefs.SetInt("Coin amount", coinAmount);
		PlayerPrefs.Save();
	}
	//returns true if an old high score is replaced by new high score
	public static bool SetBestScore(int score)
	{
		// Only a strictly higher score replaces the best. An equal score returns false and writes
		// nothing.
		if(score > bestScore)
		{
			bestScore = score;
			PlayerPrefs.SetInt("Best Score", bestScore);
			PlayerPrefs.Save();
			return true;
		}
		return false;
	}

	public static void setSoundSetting(bool set)
	{
		isSoundOn = set;
		PlayerPrefs.SetInt("Sound",set?1:0);
		PlayerPrefs.Save();
	}
	public static void setMusicSetting(bool set)
	{
		isMusicOn = set;
		PlayerPrefs.SetInt("Music",set?1:0);
		PlayerPrefs.Save();
	}
	public static void setVibrationSetting(bool set)
	{
		isVibrationOn = set;
		PlayerPrefs.SetInt("Vibration",set?1:0);
		PlayerPrefs.Save();
	}

	//check if game is played for the first time
	public static bool isFirstTime()
	{
		// A missing key counts as not first time.
		if(PlayerPrefs.HasKey("FirstTime") == true)
		{
			return (PlayerPrefs.GetInt("FirstTime") == 1)?true:false;
		}
		return false;
	}

	//reset the first time variable
	public static void resetFirstTime()
	{
		PlayerPrefs.SetInt("FirstTime",0);
		PlayerPrefs.Save();
	}

	//tutorial management
	public static bool isTutorialComplete()
	{
		// Only the key's presence matters; its value is ignored.
		if(PlayerPrefs.HasKey("Tutorial Complete") == true)
		{
			return true;
		}
		return false;
	}

	public static void markTutorialComplete()
	{
		PlayerPrefs.SetInt("Tutorial Complete",1);
	}
}
