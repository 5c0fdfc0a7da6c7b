/*
 * Plays a sprite-sheet strip on this renderer's material after a 4 or 6 score. StartAnimation
 * picks the row through the y offset, and Update moves the x offset on by 0.2 every 0.2 seconds
 * until it passes 0.9, then resets the offset to 0,0.
 */
using UnityEngine;

public class PlayScoreAnimations : MonoBehaviour {
	private bool animate = false;
	int counter = 6;
	private int score;
	public float xoffset;
	public float y4offset = 0.5f;
	public float y6offset = 0.75f;
	private float inBetwnCounterTimer = 0.0f;
	private float inBetwnCounterTimerLimit = 0.2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (animate) {
			inBetwnCounterTimer += Time.deltaTime;
			if (inBetwnCounterTimer > inBetwnCounterTimerLimit) {
				xoffset += 0.2f;
				inBetwnCounterTimer = 0.0f;
				GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (xoffset,GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y);
			}
			// From 0 the x offset steps to 0.2, 0.4, 0.6, 0.8 and then about 1.0, which triggers
			// the reset, so columns 0 to 0.8 are shown.
			if (xoffset > 0.9) {
				animate = false;
				xoffset = 0.0f;
				GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.0f,0.0f);
			}
		}
	}

	/// <summary>
	/// Any score other than 4 or 6 leaves the material and animate flag unchanged.
	/// </summary>
	public void StartAnimation(int score) {
		if(score==4) {
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.0f, y4offset);
			xoffset = 0.0f;
			animate = true;
		}
		if(score == 6) {
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0.0f, y6offset);
			xoffset = 0.0f;
			animate = true;
		}
	}

	/// <summary>
	/// For example, Round(1.2345f, 2) scales to 123.45, rounds to 123 and returns 1.23.
	/// </summary>
	public static float Round(float value, int digits)
	{
		float mult = Mathf.Pow(10.0f, digits);
		return Mathf.Round(value * mult) / mult;
	}
}
