/*
 * Slides a GUIText's pixel offset toward a point near the top of the screen and destroys the
 * object once it is within 20 pixels. Each frame it closes a share of the gap equal to
 * deltaTime/0.4.
 */
using UnityEngine;

public class Time_Translate : MonoBehaviour {
	public bool start;
	public Vector3 TimePosition;
	public float TimeToBeAdded;
	
	// Use this for initialization
	void Start () {
		guiText.fontSize=Screen.height/20;
		
		// This works out to x = width/4 - width/4.3 (for example, 1000 wide gives about 17.4) and
		// y = height/2.
		TimePosition=new Vector2(Screen.width/2 -Screen.width/4.3f+Screen.width/4,0);
		TimePosition.y=Screen.height/2-TimePosition.y;
		TimePosition.x=TimePosition.x-Screen.width/2;
	}
	
	// Update is called once per frame
	void Update () {
		guiText.pixelOffset=Vector2.Lerp(guiText.pixelOffset,TimePosition,Time.deltaTime/0.4f);
		if(Vector2.Distance(guiText.pixelOffset,TimePosition)<20)
		{
			Destroy(this.gameObject);
		}
	}
}
