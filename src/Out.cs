using UnityEngine;

public class Out : MonoBehaviour {

	public GUIText isout;

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collide)
	{
		if (collide.gameObject.tag == "ball")
		{

			isout.guiText.enabled = true;
			// A time scale of zero freezes physics and scaled time after showing the out text.
			Time.timeScale = 0;
		}
	
	}
}
