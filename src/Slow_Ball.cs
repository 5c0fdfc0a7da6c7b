using UnityEngine;

public class Slow_Ball : MonoBehaviour {

	
	public float lowestspeed=10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Within 25 units of point, and until oncechange is set, the speed eases toward
		// lowestspeed while the direction stays. At 60 fps, 30 becomes about 28.3.
		if(Vector3.Distance(GetComponent<Ball_Movement>().point,transform.position)<25&&!GetComponent<Ball_Movement>().oncechange)
		{
			rigidbody.velocity=rigidbody.velocity.normalized*Mathf.Lerp(rigidbody.velocity.magnitude,lowestspeed,Time.deltaTime/0.2f);
		}
	}
}
