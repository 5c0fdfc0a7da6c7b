using UnityEngine;

/// <summary>
/// Keeps mission progress; Save writes the saved data before the finish screen.
/// </summary>
public class MissionManager : MonoBehaviour
{
	private static MissionManager myInstance;

	public static MissionManager Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(MissionManager)) as MissionManager;
			}
			return myInstance;
		}
	}

	public void Save()
	{
		PlayerPrefs.Save();
	}
}
