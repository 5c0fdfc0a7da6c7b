/*
 * Reads each object's screen point through the main camera and calls ScreenPlacement with its
 * group's anchor and an offset from the middle of that edge. The offset is vertical for the left
 * and right groups and horizontal for the top and bottom ones.
 */
using UnityEngine;

/// <summary>
/// Places each group of objects on its screen edge, keeping each object's place along that edge.
/// </summary>
public class ResolutionManager : MonoBehaviour
{
	private static ResolutionManager myInstance;

	public static ResolutionManager Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(ResolutionManager)) as ResolutionManager;
			}
			return myInstance;
		}
	}

	public void SetResolutionSetting(GameObject[] left, GameObject[] right, GameObject[] top, GameObject[] bottom)
	{
		foreach (GameObject g in left)
		{
			// With a screen 720 high and an object at screen y 500, the offset is 360 - 500 =
			// -140; Screen.height / 2 is whole-number division.
			g.ScreenPlacement(ScreenPosition.Left, new Vector2(0, Screen.height / 2 - ScreenPoint(g).y));
		}
		foreach (GameObject g in right)
		{
			g.ScreenPlacement(ScreenPosition.Right, new Vector2(0, Screen.height / 2 - ScreenPoint(g).y));
		}
		foreach (GameObject g in top)
		{
			g.ScreenPlacement(ScreenPosition.UpperMiddle, new Vector2(ScreenPoint(g).x - Screen.width / 2, 0));
		}
		foreach (GameObject g in bottom)
		{
			g.ScreenPlacement(ScreenPosition.LowerMiddle, new Vector2(ScreenPoint(g).x - Screen.width / 2, 0));
		}
	}

	Vector3 ScreenPoint(GameObject g)
	{
		return Camera.main.WorldToScreenPoint(g.transform.position);
	}
}
