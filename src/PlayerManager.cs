using UnityEngine;

/// <summary>
/// Stops and restarts the player's swipes: the bat and the aim.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	private static PlayerManager myInstance;

	public static PlayerManager Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(PlayerManager)) as PlayerManager;
			}
			return myInstance;
		}
	}

	public void Pause()
	{
		SetSwipes(false);
	}

	public void Resume()
	{
		SetSwipes(true);
	}

	void SetSwipes(bool on)
	{
		GameController.Instance.batController.enabled = on;
		GameController.Instance.batController.Aim.GetComponent<TestDirection>().enabled = on;
	}
}
