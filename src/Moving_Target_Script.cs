/*
 * Moves a target along scene objects named movingtarget plus an index, and when a ball hits it, it
 * spins and sinks, then explodes and is parked hidden far off-screen. Start sets the first
 * waypoint, and Update lerps toward nextPosition while move is true. OnCollisionEnter starts the
 * fall and gives time or score. Once the fall drops below y -10, Update resets the flags, spawns
 * Explosion, turns on the background tint and shakes the camera. The zepplin flags on the
 * Target_System component of BallDirection are cleared on a hit or when the route ends.
 */
using UnityEngine;

public class Moving_Target_Script : MonoBehaviour {

	private int timetogive;
	public bool destroy = false;
	public bool startedDestroying = false;
	public bool comingUp = false;

	public bool timeobj = false;
	public bool scoreobj = false;
	private int coinstogive = 2; 
	public int score = 2;
	private float timer = 0;

	public int counter = 0;
	public bool move = false;
	public bool hit = false;
	public bool actuallyDestroy = false;
	public Vector3 nextPosition;
	public int zepplinFallCounter = 1;
	private Vector3 originalScale;
	public GameObject Explosion;
	private GameObject bgTint;
	private bool tint = false;

	public Vector3 down;
	private bool up;
	private Quaternion quat;

	public Vector3[] fallingPoints = new Vector3[4];

	// Use this for initialization
	void Start () {

		nextPosition = transform.position;
		UpdateNextPosition();

		bgTint = GameObject.Find("BallDirection").GetComponent<Target_System>().bgTint;
		originalScale = transform.localScale;

	}
	
	// Update is called once per frame
	void Update () {

		if (move)
		{
			// Each frame closes a fixed share of the remaining gap, for example 4% when
			// fixedDeltaTime is 0.02, so the target slows as it nears the waypoint.
			transform.position = Vector3.Lerp(transform.position, nextPosition, Time.fixedDeltaTime / 0.5f);
		}
		if (destroy)
		{
			if (hit)
			{

				transform.RotateAround(transform.right, 0.4f);
				// The extra roll is applied only while the z angle is below 30 degrees, which
				// limits the tilt.
				if (transform.rotation.eulerAngles.z < 30)
				{
					transform.RotateAround(transform.forward, 0.02f);
				}
				transform.position = Vector3.Lerp(transform.position, down, Time.deltaTime / 0.7f);

				// The lerp toward down never quite reaches it, so the fall ends when y crosses
				// -10.
				if (transform.position.y < -10)
				{
					actuallyDestroy = true;
				}
			}
			if (actuallyDestroy)
			{
				counter = 0;
				zepplinFallCounter = 0;
				timer = 0;
				destroy = false;
				move = false;
				hit = false;
				actuallyDestroy = false;
				renderer.enabled = false;
				transform.localScale = new Vector3(90,90,90);
				Instantiate(Explosion, transform.position, Explosion.transform.rotation);
				SoundController.Instance.zepplinExplosion();
				transform.position = new Vector3(10000,10000,10000);
				transform.rotation = GameObject.Find("BallDirection").GetComponent<Target_System>().movingTargets[0].transform.rotation;
				bgTint.SetActive(true);
				bgTint.GetComponent<MeshRenderer>().enabled = true;
				bgTint.GetComponent<Tint_Alpha>().Tint = true;

				GameController.Instance.gameObject.GetComponent<CameraShake>().shake = 0.7f;
			}
		}

	}

	void OnCollisionEnter(Collision collide)
	{
		// The destroy check ignores further balls while the target is falling or has reached the
		// end of its route.
		if ((collide.gameObject.tag == "ball") && !destroy)
		{
			StartCoroutine(SoundController.Instance.zepplinHit());
			hit = true;
			move = false;
			// The fall point is 700 left of and 1200 below the hit point, for example (0,50,0)
			// gives (-700,-1150,0).
			down = new Vector3(transform.position.x - 700, transform.position.y - 1200, transform.position.z);
			destroy = true;
			GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin = false;
			GameObject.Find("BallDirection").GetComponent<Target_System>().zepplin = false;
			quat = transform.rotation;
			Vector3 angles = quat.eulerAngles;
			angles.x -= 70;
			quat.eulerAngles = angles;

			Destroy(collide.gameObject);

			if (timeobj)
			{
				GameController.Instance.UpdateTime(true, transform.Find("point").position);
			}

			if (scoreobj)
			{
				GameController.Instance.UpdateScore(score, transform.Find("point").position);
				collide.gameObject.GetComponent<Ball_Movement>().givenruns = true;
			}
		}
	}


	public void UpdateNextPosition()
	{
		// The index is read before it is incremented, so the first call from Start targets
		// movingtarget0. At index 7, JustSleep resets counter to 0 and the increment then leaves
		// it at 1.
		nextPosition = GameObject.Find("movingtarget" + counter.ToString()).transform.position;
		if (counter == 7)
		{
			destroy = true;
			GameObject.Find("BallDirection").GetComponent<Target_System>().zepplin = false;
			JustSleep();
		}
		counter++;
	}

	public void JustSleep()
	{
		counter = 0;
		zepplinFallCounter = 0;
		timer = 0;
		destroy = false;
		move = false;
		hit = false;
		renderer.enabled = false;
		transform.position = new Vector3(2000,2000,2000);
		transform.rotation = GameObject.Find("BallDirection").GetComponent<Target_System>().movingTargets[0].transform.rotation;
	}

	//Hermite interpolate between the start and end values at value amount
	private float Hermite(float start, float end, float value)
	{
		// This is the smoothstep curve: a value of 0.25 maps to 0.15625, and 0.5 maps to 0.5.
		return Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
	}
}
