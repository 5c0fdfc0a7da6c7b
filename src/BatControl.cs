/*
 * Turns a swipe into a bat hit on the current ball. Each frame it reads the bat zone's z limits
 * from hitstartgo and hitendgo. A press raycasts into layer 10 and samples the ball's position.
 * While the button is held, pointer travel is measured in inches; travel over 0.05 inch in
 * portrait with a ball present clears isAbove. Once the ball is inside its hit window, not yet
 * hit, in front of the camera, and TestDirection reports a flick, the hit runs. CalculateNDelta
 * scores the shot from where the ball was at press time relative to the bounce marker, and its
 * result sets the force along the aim direction.
 */
using UnityEngine;

public class BatControl : MonoBehaviour {
	
	public Vector3 prevpoint;
	public bool move;
	public bool side;
	public bool end;
	public bool endup;
	public GameObject particle;
	public GameObject pitch;
	public GameObject ScoreText,othertext;
	/// <summary>
	/// Ball the bat acts on, set by Ball_Generator through setCurrentBall; null between throws.
	/// Every hit path checks it first.
	/// </summary>
	GameObject currentball;
	public Transform referenceobject;
	public GameObject simple;
	public Vector3 prevmousepos;
	public Vector3 firstballpos;
	public Vector2 currentpos;
	public Vector2 lastpos;
	private int count=0;
	
	
	public int Score=0;
	public int SideCount=0;
	
	public float prevdelta;
	
	public float timer=0.0F;
	public float movetimer=0.0F;
	public float percentage=0.0F;
	private Vector2 lastmousepos;
	private Vector2 otherpos;
	public float difference;
	public Vector3 mydirection;
	public Vector3 firstpoint;

	public GameObject hitstartgo,hitendgo;
	/// <summary>
	/// These are overwritten every Update from the two zone objects, so the defaults hold only
	/// until the first frame.
	/// </summary>
	public float hitstart=-8.0F,hitend=-1.0F;
	public float pitchstart,pitchend;
	public GameObject Aim;
	public bool missshot;
	private Vector3 lastmouseposition;
	public bool recheck;
	public bool hold;
	public float holdtimer;
	public GameObject targettobehit;
	public Vector3 prevpos =new Vector3(0,0,0);
	public bool isAbove=true;
	public float delta=1.0F;
	public Bat_Movement bat;

	Vector3 prevmouseposition;
	/// <summary>
	/// Fallback pixels per inch; Start replaces it only when Screen.dpi is strictly between 1 and
	/// 1000.
	/// </summary>
	float dpi = 118.0f;
	
	void Start(){
		Time.timeScale=1.0F;
		lastpos=new Vector2(0,0);
		currentpos=new Vector2(0,0);
		prevmousepos=Vector3.forward*5+Camera.main.transform.position;
		if(Screen.dpi > 1.0f && Screen.dpi < 1000)
		{
			dpi = Screen.dpi;
		}
	}

	void Update () {
		
		
		// Writing the position back unchanged leaves the objects in place. Only the z values are
		// used, and Ball_Movement reads hitstart for its window.
		Vector3 currentPos = hitstartgo.transform.position;
		hitstart = currentPos.z;
		hitstartgo.transform.position = currentPos;
		Vector3 currentPos_end = hitendgo.transform.position;
		hitend = currentPos_end.z;
		hitendgo.transform.position = currentPos_end;
		
		// holdtimer grows only while the button is held and hold is false. After more than 2 s it
		// latches hold, which stops the count.
		if(Input.GetMouseButton(0) && !hold){
		if(!hold) holdtimer=holdtimer+Time.deltaTime;
		if(holdtimer>2.0F && !hold){
			hold=true;
		}
		
		
		}
		
		if(Input.GetMouseButtonDown(0)){
			RaycastHit Hit;
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			lastmousepos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			// Only layer 10 is hit. If nothing is hit, firstpoint takes the default RaycastHit
			// point, the zero vector.
			int layerMask=(1<<10) ;
			Physics.Raycast(ray,out Hit, 2000.0F, layerMask);
			
			firstpoint=Hit.point;
			
			// firstballpos, the ball's position at press time, is what CalculateNDelta scores
			// later.
			if(currentball){
				firstballpos= currentball.transform.position;
			}
			movetimer=0;
			StartCoroutine(SoundController.Instance.batSwing());
			prevmouseposition=Input.mousePosition;
		}
		
		
		
		
		if(Input.GetMouseButton(0)){
			 
			// Travel since the last frame in pixels, divided by dpi. For example, 12 px at 118 dpi
			// is about 0.10 inch, enough to clear isAbove.
			difference = Vector2.Distance(new Vector2(Input.mousePosition.x,Input.mousePosition.y), lastmousepos);
			lastmousepos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			difference = difference/dpi;
			if(currentball && difference>0.05f && Screen.orientation == ScreenOrientation.Portrait ){
				isAbove=false;
			}
			
			movetimer=movetimer+Time.deltaTime;
			RaycastHit hit;
			// Probes along the current aim. A Check1 or Check2 collider turns mydirection to point
			// from its child 1 to its child 2, normalized.
			if(currentball)
				Physics.Raycast(currentball.transform.position, mydirection,out hit,100);
			else
				Physics.Raycast(transform.position, mydirection,out hit,100);
			
			if(hit.collider !=null)
			{
				if(hit.collider.gameObject.tag=="Check1"){
					mydirection=hit.collider.gameObject.transform.Find("2").position-hit.collider.gameObject.transform.Find("1").position;
					mydirection=mydirection.normalized;
				}else if(hit.collider.gameObject.tag=="Check2"){
					mydirection=hit.collider.gameObject.transform.Find("2").position-hit.collider.gameObject.transform.Find("1").position;
					mydirection=mydirection.normalized;
				}
			}
			// Any ball within 2000 screen pixels of the pointer arms side; the hit still needs the
			// window, the swipe and the flick below.
			if(currentball &&Vector3.Distance(Camera.main.WorldToScreenPoint(currentball.transform.position), Input.mousePosition) <  2000 && !currentball.GetComponent<Ball_Movement>().oncehit) {
					side = true;
			}
			
			if(currentball != null && side && !currentball.GetComponent<Ball_Movement>().oncehit){
				
				// The hit needs the ball's z beyond the camera, its hit window open, a swipe
				// (isAbove false) and the flick from TestDirection.
				if((currentball.transform.position.z>Camera.main.transform.position.z) && currentball.GetComponent<Ball_Movement>().hit &&!isAbove && GameObject.Find("BallDirection").GetComponent<TestDirection>().flick){
					Instantiate(GameController.Instance.BatHitFX,currentball.transform.position,Quaternion.identity);
					// oncehit is set first so that neither hit path, nor the miss handling in
					// Ball_Movement, runs again for this ball.
					currentball.GetComponent<Ball_Movement>().oncehit=true;
					currentball.rigidbody.velocity=Vector3.zero;
					
					mydirection=Aim.GetComponent<TestDirection>().getFinalDirection().normalized;
					// CalculateNDelta scores the shot and may rewrite mydirection, so the force
					// uses its result. A value of 100 comes only from a zeppelin hit, which aims
					// straight at the zeppelin. The force is delta times 1000, so 80 gives 80000.
					float calculatedDelta=Mathf.Abs(CalculateNDelta());
					if(calculatedDelta==100.0f){
						mydirection=(GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.transform.position-currentball.transform.position).normalized;
					}
					currentball.rigidbody.AddForce(calculatedDelta*1000.0F*mydirection);
					StartCoroutine(bat.SwingBat(mydirection,currentball.transform.position));
					
					Debug.Log(mydirection);
					
					// The trail shows only above 35, the 4-run band and up; a miss at 10 gets
					// none.
					if(!currentball.GetComponent<Ball_Movement>().havetomiss && calculatedDelta > 35.0F)
						currentball.GetComponent<Ball_Movement>().Trail.SetActive(true);
				// Hands the ball to physics: gravity on and kinematic off, plus the extra down
				// force in Ball_Movement.
				currentball.GetComponent<Ball_Movement>().down=true;
				currentball.GetComponent<Ball_Movement>().hitbybat=true;
				currentball.GetComponent<Ball_Movement>().afterhitpitch=false;
				currentball.rigidbody.isKinematic=false;
				currentball.rigidbody.useGravity=true;
					
					GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin=false;
				
				side=false;
				
				end=true;
				
					isAbove=true;
					Aim.GetComponent<TestDirection>().ResetFlick();
					missshot=false;
					if(!MainController.Instance.isTutorialComplete()){
						TutorialManager.Instance.nextBallTutorial();
						
					}
				}
			}
		}
		
		// This repeats the hit outside the input block, so a ball that enters its window after a
		// swipe has armed side is still struck with the pointer up. It needs 1 unit more past the
		// camera.
		if(currentball !=null && side && !currentball.GetComponent<Ball_Movement>().oncehit && currentball.GetComponent<Ball_Movement>().hit){
			
			if((currentball.transform.position.z>Camera.main.transform.position.z+1.0F) && !isAbove && GameObject.Find("BallDirection").GetComponent<TestDirection>().flick){
				currentball.GetComponent<Ball_Movement>().oncehit=true;
				Instantiate(GameController.Instance.BatHitFX,currentball.transform.position,Quaternion.identity);
				currentball.rigidbody.velocity=Vector3.zero;
				mydirection=Aim.GetComponent<TestDirection>().getFinalDirection().normalized;
				float calculatedDelta=Mathf.Abs(CalculateNDelta());
				if(calculatedDelta==100.0f){
					mydirection=(GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.transform.position-currentball.transform.position).normalized;
				}
				currentball.rigidbody.AddForce(calculatedDelta*1000.0F*mydirection);
				StartCoroutine(bat.SwingBat(mydirection,currentball.transform.position));
				Debug.Log(mydirection);
				
				if(!currentball.GetComponent<Ball_Movement>().havetomiss && calculatedDelta > 35.0F)
					currentball.GetComponent<Ball_Movement>().Trail.SetActive(true);
				currentball.GetComponent<Ball_Movement>().down=true;
				currentball.GetComponent<Ball_Movement>().hitbybat=true;
				currentball.GetComponent<Ball_Movement>().afterhitpitch=false;
				currentball.rigidbody.isKinematic=false;
				currentball.rigidbody.useGravity=true;
				GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin=false;
				Debug.Log(mydirection);
				
				side=false;
				isAbove=true;
				end=true;
				if(!MainController.Instance.isTutorialComplete()){
					TutorialManager.Instance.nextBallTutorial();
				}
				Aim.GetComponent<TestDirection>().ResetFlick();
				missshot=false;
				
				
			}
			
		}

		
		
		
		
		// end lasts only the frame in which it is set; it zeroes movetimer and delta.
		if(end){
			movetimer=0;
			delta=0;
			end=false;
		}
		
		return;
	
	}
	
	/// <summary>
	/// If the pointer has moved less than 0.1 inch since the last sample, both the ball position
	/// and the pointer are sampled again, so firstballpos follows the ball while the finger stays
	/// still.
	/// </summary>
	void CheckandRefreshFirstPoint(){
		float difference_temp=Vector3.Distance(Input.mousePosition,prevmouseposition);
		difference_temp=difference_temp/dpi;
		if(difference_temp<0.1F){
			if(currentball){
				firstballpos = currentball.transform.position;
				prevmouseposition=Input.mousePosition;
			}
		}
	}

	/// <summary>
	/// Nothing calls this.
	/// </summary>
	float CalculateDDelta(){
		// Scores from how far the press-time ball z lies from hitend, as a share of the zone
		// length, with d = 4e^(2.8p). Positions outside the zone count as misses at 10.
		float ballDistance = Mathf.Abs(hitend- firstballpos.z);
		float targetDistance = Mathf.Abs(hitstart-hitend);
		
		float percent1 = ballDistance/targetDistance;
		float exponent=Mathf.Lerp(0.0f,2.8f,percent1);
		float d=Mathf.Exp(exponent) * 4.0f;
		
		if(firstballpos.z > hitend){
			missshot=true;
		}
		
		if(firstballpos.z < hitstart){
			missshot=true;
		}
		if(missshot){
			d=10;
			mydirection.y=mydirection.y/10.0F;
		}
		
		
		
		
		if(d>10 && d< 20){
			if(!missshot){
				if(!currentball.GetComponent<Ball_Movement>().havetomiss){
					
				currentball.GetComponent<Normal_Particle>().doEffect();
					GameController.Instance.UpdateScore(3,currentball.transform.position);
					GameController.Instance.FXText(3);
				}
				
			}else{
				
				if(!currentball.GetComponent<Ball_Movement>().havetomiss){
				currentball.GetComponent<Normal_Particle>().doEffect();
					GameController.Instance.UpdateScore(1,currentball.transform.position);
					GameController.Instance.FXText(1);
				}
				
			}
		}

		
		if(d>20 && d< 30){
			
			if(!currentball.GetComponent<Ball_Movement>().havetomiss){
				currentball.GetComponent<Normal_Particle>().doEffect();
				GameController.Instance.UpdateScore(4,currentball.transform.position);
				GameController.Instance.FXText(4);
			}
		}

		if(d>30 && !currentball.GetComponent<Ball_Movement>().havetomiss){
			
			currentball.GetComponent<Normal_Particle>().doEffect();
			
			GameController.Instance.UpdateScore(6,currentball.transform.position);
			d=44;
		}
		return d;
	}
	float CalculateNDelta(){
		// Gap along z between the bounce marker and the ball at press time; a smaller gap scores
		// higher.
		float ballDistance = Mathf.Abs(GameObject.Find("CurrentPos").transform.position.z - firstballpos.z);
		Debug.Log("difference"+ballDistance);

		float distance=80.0F;

		// ballDistance becomes 80 minus the gap; 26 maps to percent 1, so e.g. gap 54 gives
		// exponent 2.8, d about 65.8.
		ballDistance=distance-ballDistance;
		float targetDistance = 26.0f;
		float percent1 = ballDistance/targetDistance;
		Debug.Log("percent"+percent1);


		// Lerp clamps the share to [0,1], so d spans about 4 to 65.8. A gap of 58 gives 22/26 ≈
		// 0.846, an exponent of about 2.37 and d ≈ 42.8, worth 4 runs; a gap of 60 gives d ≈ 34.5,
		// worth 3 runs.
		float exponent=Mathf.Lerp(0.0f,2.8f,percent1);
		float d=Mathf.Exp(exponent) * 4.0f;

		// missshot carries over from earlier and is cleared for each new ball and after each hit.
		// It is set here when the press came with the ball past hitend, or with a gap over 80.
		if(firstballpos.z > hitend){
			missshot=true;
		}
		
		if(ballDistance < 0){
			missshot=true;
		}
		// A miss forces d to 10, the bottom of the 1-run band, and flattens the upward aim.
		if(missshot){
			d=10;
			mydirection.y=mydirection.y/10.0F;
		}
		
		// Without a miss, d under 10 (a gap above about 71.5) matches no band and scores nothing.
		// Each band replaces the aim's y component.
		if(d>=10 && d< 35){
			if(!missshot){
				if(!currentball.GetComponent<Ball_Movement>().havetomiss){
					GameController.Instance.UpdateScore(3);
					GameController.Instance.FXText(3);
					mydirection.y=0.1F;
					SoundController.Instance.goodHit();
				}
				
			}else{
				
				if(!currentball.GetComponent<Ball_Movement>().havetomiss){
					GameController.Instance.UpdateScore(1);
					GameController.Instance.FXText(1);
					mydirection.y=0.1F;
					SoundController.Instance.goodHit();
				}
				
			}
		}
		
		else
			
			if(d>35 && d< 60){
				if(!currentball.GetComponent<Ball_Movement>().havetomiss){
					SoundController.Instance.goodHit();
					GameController.Instance.UpdateScore(4);
					GameController.Instance.FXText(4);
					mydirection.y=0.2F;
				}
			}
			
			else
				if(d>60){
					SoundController.Instance.greatHit();
					if(!currentball.GetComponent<Ball_Movement>().havetomiss){
						if(!GameObject.Find("BallDirection").GetComponent<Target_System>().zepplin){
							GameObject.Find("BallDirection").GetComponent<Target_System>().numberOfHits ++;
						}
						// A pending zeppelin hit returns 100 and delays the next throw by 1.5 s.
						// Otherwise the shot scores 6 runs at d 80. A live target other than
						// hitstart starts dying, the ball is aimed at its child point, and
						// targettobehit falls back to hitstartgo.
						if(GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin){
							d=100;
							GameController.Instance.FXText(12);
							GameController.Instance.ballGenerator.increaseGenerateTimer(1.5F);
						}else{
						d=80;
						GameController.Instance.FXText(6);
						
						GameController.Instance.UpdateScore(6);
						if(targettobehit && targettobehit.name!="hitstart"){
							Debug.Log ("Died");
							GameObject referenceobject=targettobehit;
							targettobehit=hitstartgo;
							StartCoroutine(( referenceobject.GetComponent<TargetScript>()).DieFromShot(currentball));
							mydirection=(referenceobject.transform.Find("point").position-currentball.transform.position).normalized;
							
						}
					}
					}
					
				}
		// In the tutorial, each call also marks the swipe step done.
		if(!MainController.Instance.isTutorialComplete()){
			GameController.Instance.tutorialManager.SetSwipeDone();
		}
		
		return d;
	}
	
	public void reset(){
	}
	
	public GameObject getCurrentBall(){
		return currentball;
	}
	public void setCurrentBall(GameObject ball){
		currentball=ball;
	}

}
