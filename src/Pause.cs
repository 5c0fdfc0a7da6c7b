using UnityEngine;

public class Pause : MonoBehaviour {
		// Use this for initialization
	void Start () {

	}
		
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			// Tests the click's screen pixels against this button's pixel inset rectangle.
			if (guiTexture.pixelInset.Contains(Input.mousePosition))
			{

			}
		}
	}
}
