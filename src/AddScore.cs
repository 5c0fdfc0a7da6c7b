/*
 * Awards this object's score once per ball and tints it green for about a second. A hit sends the
 * score and ball position to GameController, sets the ball's givenruns flag so later hits add
 * nothing, and starts the timer Update uses to restore the material saved in Start.
 */
using UnityEngine;

public class AddScore : MonoBehaviour {
	public Material green;
	public Material original;

	public int score = 4;
	public int coinstogive = 1;
	private GUIText runs = new GUIText();
	public bool collided;
	private float timer;

	// Use this for initialization
	void Start () {
		original = GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
		if (collided) {
			timer = timer + Time.deltaTime;
			// Fires once more than one second of frame time has built up, and zeroes the timer for
			// the next hit.
			if(timer > 1){
				GetComponent<Renderer>().material = original;
				timer = 0f;
				collided = false;
			}
		}
	}

	void OnCollisionEnter(Collision collide) {
		if (collide.gameObject.tag=="ball") {
			if(collide.gameObject.GetComponent<Ball_Movement>().givenruns==false) {
				GameController.Instance.UpdateScore(score,collide.gameObject.transform.position);
				collide.gameObject.GetComponent<Ball_Movement>().givenruns=true;
				collided = true;
				GetComponent<Renderer>().material = green;
			}
		}
	}
}
