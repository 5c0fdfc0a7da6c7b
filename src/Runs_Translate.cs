/*
 * Floats a runs label toward a fixed offset, then adds RunsToBeAdded to the score and destroys
 * itself.
 */
using UnityEngine;

public class Runs_Translate : MonoBehaviour {
	
	public bool start;
	public Vector3 RunsPosition;
	public int RunsToBeAdded;
	
	// Use this for initialization
	void Start () {
		RunsPosition=new Vector2(Screen.width/18f,Screen.height-Screen.width/3.1f/1.6f);
		// Turns screen coordinates into offsets from screen centre. For example, on a 1080-wide
		// screen x becomes 60 - 540 = -480.
		RunsPosition.y=Screen.height/2-RunsPosition.y;
		RunsPosition.x=RunsPosition.x-Screen.width/2;
	}
	
	// Update is called once per frame
	void Update () {
			guiText.pixelOffset=Vector2.Lerp(guiText.pixelOffset,RunsPosition,Time.deltaTime/0.5f);
			if(Vector2.Distance(guiText.pixelOffset,RunsPosition)<20)
			{
				GameController.Instance.UpdateScore(RunsToBeAdded);				
				Destroy(gameObject);
			}
	}
}
