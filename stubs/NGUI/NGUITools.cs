// Stand-in for the NGUI library: NGUITools, only the helper the game calls. Written from the game's calls; not NGUI's code.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// A whole number from min to max, both ends included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		if (max <= min) return min;
		return Random.Range(min, max + 1);
	}
}
