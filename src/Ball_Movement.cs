/*
 * Moves one thrown ball and judges whether it passed the bat. The first Update aims it at a point
 * one unit below CurrentPos, at basic_speed plus the generator's speed. Its first ground contact
 * before a bat hit moves that marker to the contact point, shows it, and turns the ball toward a
 * random spot set by the generator's pitch points. Each frame, its z against the bat's hitstart
 * opens the hit window, and passing 13 below hitstart counts one miss. BatControl sets oncehit;
 * after that the ball grows with camera distance and is pulled down by force.
 */
using UnityEngine;

public class Ball_Movement : MonoBehaviour {
	public bool hit;
	public bool oncehit;
	public bool oncechange;
	public bool givenruns;
	public bool hitbybat;
	public bool havetomiss;
	public bool isBombBall;
	public Material mat;
	public Material tempmat;
	public bool shot;
	public bool hashit;
	public bool down;
	public bool isavailable=true;
	public bool beforehitpitch=true;
	public bool updated;
	public float timer=0.0F;
	public float delta;
	public float speed;
	
	public bool afterhitpitch;
	public bool split_ball;
	public int count=0;
	public int chance=0;
	public Vector3 point;
	public Vector3 beforepoint;
	public float basic_speed=1.0F;
	public bool is_there_next;
	/// <summary>
	/// Downward push applied each frame once down is set; it is lowered to 90 when a hit ball
	/// touches OtherGround.
	/// </summary>
	public float force=180.0F;
	public GameObject nextball;
	private float target_distance;
	public GameObject Trail;

	private float ballhitTimer=0;
	void Start()
	{
		
		transform.LookAt(GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().currentpoint);
		tempmat=renderer.material;
		point=GameObject.Find("CurrentPos").transform.position;
		point.y=point.y-1.0F;
		// Camera distance at which the post-hit scale reaches its maximum.
		target_distance = 840.0F;
	}
	void Update()
	{
		
		// The scale is the normalized current scale times Lerp(2, 20, distance/840). At 420 units
		// a unit cube ends at about 6.35 per axis, and beyond 840 the Lerp clamps at 20.
		if(rigidbody.velocity.magnitude >0 && oncehit){
			float distance=Vector3.Distance(transform.position,Camera.main.transform.position);
			float percent = distance / target_distance;
			Vector3 currentscale = transform.localScale;
			currentscale = currentscale.normalized;
			currentscale = currentscale * Mathf.Lerp(2.0F, 20.0F, percent);
			transform.localScale = currentscale;
		}
		timer+=Time.deltaTime;
		if(down){
			rigidbody.AddForce(-Vector3.up*force);
		}
		// A ball lives at most 6 s, or until it falls below y -100.
		if(timer>6.0F) Destroy(gameObject);
		// Runs at most once, because the flag is cleared here and by any collision.
		if(beforehitpitch){
			speed=GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().speed;
			rigidbody.velocity=(point-transform.position).normalized*(basic_speed+speed);
			beforehitpitch=false;
		}
		if(afterhitpitch){
			transform.position= Vector3.Lerp(transform.position,point,Time.smoothDeltaTime*2.0F); 
		}
		
		
		if(transform.position.y<-100.0F) Destroy(gameObject);
		
		
		// The hit window is z strictly between hitstart and hitstart+6; it closes once z drops
		// below hitstart-13.
		if(transform.position.z<GameController.Instance.batController.hitstart+6.0F)
		{
			if(transform.position.z>GameController.Instance.batController.hitstart){
				hit=true;
			
			}
		}
		
		if(transform.position.z<GameController.Instance.batController.hitstart-13.0F){
			hit=false;
		}
		// oncechange limits this to one frame. It resets the bat's swipe state and hands the bat
		// the next ball. The 5 s time penalty and the red text apply only to balls that were never
		// hit and are not havetomiss, after the tutorial.
		if(transform.position.z<GameController.Instance.batController.hitstart-13.0F && !oncechange){
			SoundController.Instance.ballMiss();
			if(!havetomiss){
				GameController.Instance.FXText(0);
			}
			oncechange=true;
			GameObject.Find("BallDirection").GetComponent<TestDirection>().flick=false;
			hit=false;
			GameController.Instance.batController.side=false;
			GameController.Instance.batController.difference=0;
			GameController.Instance.batController.isAbove=true;
			if(!oncehit && !havetomiss && MainController.Instance.isTutorialComplete()){
				GUIManager.Instance.ingameGUI.makeTextRed();
				GameController.Instance.Total_Time=GameController.Instance.Total_Time-5;
			}
			GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().UpdateCurrentBall(gameObject);
		}
		if(oncehit && !givenruns){
			ballhitTimer+=Time.deltaTime;
		}
	}
	void OnCollisionEnter(Collision collide){
		beforehitpitch=false;
		rigidbody.isKinematic=false;
		if(collide.gameObject.name=="OtherGround" && oncehit){
			force=90.0F;
		}
		// Only the first bounce before a bat hit redirects the ball. The ball keeps its current
		// speed and only turns toward point, with x drawn between -4 and pitchpoints[2].x.
		if(collide.gameObject.tag=="ground" && !oncehit){
			Debug.Log(collide.gameObject.name);
			SoundController.Instance.ballBounce();
			GameObject currentPosition=GameObject.Find("CurrentPos");
			currentPosition.transform.position = collide.contacts[0].point;
			currentPosition.GetComponent<TransparentLookAt>().calculate=true;
			currentPosition.GetComponent<MeshRenderer>().enabled=true;
			
			float x = Random.Range(-4.0f, GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().pitchpoints[2].transform.position.x);
			float y = Random.Range(GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().pitchpoints[2].transform.position.y, GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().pitchpoints[3].transform.position.y);
			
			point = new Vector3(x,
			                    y,
			                    GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().pitchpoints[3].transform.position.z);
			transform.LookAt(point);
			speed=GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().speed;
			speed=speed>50?50:speed;
			rigidbody.velocity=transform.forward*rigidbody.velocity.magnitude;
		}
		// Contact with anything not tagged player marks hashit.
		if(collide.gameObject.tag!="player"){
			hashit=true;
		}
		
		// A hit ball that comes to rest on a contact is removed; in the tutorial the target flag
		// is cleared first.
		if(rigidbody.velocity==Vector3.zero && oncehit){
			if(!MainController.Instance.isTutorialComplete()){
				GameController.Instance.tutorialManager.hasHitTarget=false;
			}
			Destroy(gameObject);
		}
		
	}
	// However the ball goes, it leaves the generator's list of balls in play.
	void OnDestroy(){
		GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().currentballs.Remove(gameObject);
	}
}
