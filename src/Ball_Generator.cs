/*
 * Times and spawns each thrown ball. While TurnOnGenerator has set ready, Update advances timer
 * toward generatetimer and fires one-shot steps along the way. At 1 s before the throw the target
 * counter rises. At 0.55 s the bowler clip starts and the held Ball shows, once Total_Time exceeds
 * 1. At 0.5 s, in zeppelin mode, the moving target gets its next position. When timer passes
 * generatetimer during GAMEPLAY, it picks an aim point, instantiates a ball, hands it to the bat
 * controller and to currentballs, then rearms the flags and draws the next gap. UpdateCurrentBall,
 * called as balls leave play, passes the bat the oldest ball still listed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Ball_Generator : MonoBehaviour {
	
	public float generatetimer=1;
	private float timerlimit=2;
	public float timer;
	public GameObject[] pitchpoints=new GameObject[6];
	public Vector3 currentpoint;
	public bool oneball;
	private bool ready;
	private bool startpoint;
	public float max_x=4;
	public bool increaseTimerforEnd;
	public Vector3 pointtolook;
	public GameObject hitstart,hitend;
	public GameObject currentball;
	public float speed;
	private bool increased;
	private bool increased_zepplin;
	public GameObject Vignette;
	public float generateTimerOriginal;
	public int[] probablityofballs=new int[3];
	public GameObject[] typesofballs=new GameObject[2];
	/// <summary>
	/// Throws left before the next score-based type check; while above zero each throw spawns type
	/// 0 and counts down.
	/// </summary>
	public int bombballcounter=0;
	
	/// <summary>
	/// Balls in flight in spawn order; when the bat's ball leaves play, index 0 becomes the new
	/// one.
	/// </summary>
	public List<GameObject> currentballs=new List<GameObject>();
	
	public float generateLimit_min=0.4f;

	public Animation Bowler;

	public int lowerBombLimit = 1;
	public int heigherBombLimit = 10;
	public Transform ballThrowPosition;
	public Transform ballOnPitchPosition;
	public GameObject Ball;
	
	void Awake(){
	}

	/// <summary>
	/// Rearms every one-shot flag and draws a new gap between generateTimerOriginal and 0.2 s more,
	/// then plays the bowler clip with Bowl_Slow at speed -1 from time 0.
	/// </summary>
	public void resetBowlAnim(){
		timer=0;
		increased=false;
		increased_zepplin=false;
		bowlAnim=false;
		generatetimer=Random.Range(generateTimerOriginal,generateTimerOriginal+0.2F);
		Bowler.animation.Play();
		Bowler.animation["Bowl_Slow"].speed=-1.0F;
		Bowler.animation["Bowl_Slow"].time=0;
		startpoint=false;
	}

	// Use this for initialization
	void Start () {
		Application.targetFrameRate= 60;
	}

	private bool bowlAnim;
	// Update is called once per frame
	void Update () {
		if(ready) {
			timer+=Time.deltaTime;
		}

		// This advances timer even while not ready; with ready also set, timer runs at double
		// rate.
		if(increaseTimerforEnd)
		timer+=Time.deltaTime;
		// The steps run on a countdown at -1.0 s, -0.55 s, -0.5 s and 0. Each bool limits its step
		// to one firing per throw until the spawn clears it.
		if(timer>generatetimer-1.0F && !increased){
			GameObject.Find("BallDirection").GetComponent<Target_System>().increaseTargetCounter();
			increased=true;
		}

		if(timer>generatetimer-0.5F && GameObject.Find("BallDirection").GetComponent<Target_System>().zepplin && !increased_zepplin){
			GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.GetComponent<Moving_Target_Script>().UpdateNextPosition();
			increased_zepplin=true;	
		}
		
		if(timer>generatetimer-0.55 && ready && !bowlAnim && GameController.Instance.Total_Time >1){
			Ball.GetComponent<MeshRenderer>().enabled=true;
			Bowler.animation["Bowl_Slow"].speed=0.9F;
			Bowler.Play();
			bowlAnim=true;
		}

		if(timer>generatetimer && ready && GameController.Instance.GetCurrentState()==GAMESTATE.GAMEPLAY){
			// The aim point has x in [hitstart.x-2, max_x-2] and z from hitend.z-56 to
			// hitstart.z+5; with max_x 4 the x upper bound is 2. The marker is dropped to y -3 and
			// kept hidden until the ball bounces.
			currentpoint=new Vector3(Random.Range(hitstart.transform.position.x-2.0F, max_x-2.0F),hitstart.transform.position.y,
				Random.Range(hitend.transform.position.z-56.0F, hitstart.transform.position.z+5.0F));
			Vector3 tempcurrent=currentpoint;
			tempcurrent.y=-3.0F;
			GameObject.Find("CurrentPos").transform.position=tempcurrent;
			if(!startpoint){
				GameObject.Find("CurrentPos").transform.position=tempcurrent;
				GameObject.Find("CurrentPos").transform.localScale=GameObject.Find("CurrentPos").GetComponent<CurrentPos>().originalsize;
				GameObject.Find("CurrentPos").GetComponent<CurrentPos>().start=true;
			}
			
			GameObject.Find("CurrentPos").GetComponent<MeshRenderer>().enabled=false;
			startpoint=true;
			GameObject.Find("BallDirection").GetComponent<TestDirection>().flick=false;
			
			int probability=Random.Range(0,probablityofballs.Length);
			GameObject ballObj=typesofballs[probablityofballs[0]];
			// In the tutorial the counter is forced to 1, so the branch below spawns type 0 and
			// leaves the counter at 0.
			if(!MainController.Instance.isTutorialComplete()){
				bombballcounter=1;
			}
			if(bombballcounter>0){
				
				ballObj=(GameObject)Instantiate(typesofballs[0],ballThrowPosition.position,Quaternion.identity);
				bombballcounter--;
				
			}else if(bombballcounter==0){
				// At zero the type depends on score, type 1 from 100 up, and then the countdown
				// restarts. The int Random.Range excludes its max, hence the +1, so limits 1 and
				// 10 give 1 to 10 throws.
				if(GameController.Instance.getCurrentScore()>=100){
					ballObj=(GameObject)Instantiate(typesofballs[1],ballThrowPosition.position,Quaternion.identity);
				}else{
					ballObj=(GameObject)Instantiate(typesofballs[0],ballThrowPosition.position,Quaternion.identity);
				}
				bombballcounter=Random.Range(lowerBombLimit,heigherBombLimit+1);
			}
			Ball.GetComponent<MeshRenderer>().enabled=false;
			if(!MainController.Instance.isTutorialComplete()){
				GameController.Instance.tutorialManager.currentBall=ballObj;
			}
			GameController.Instance.batController.setCurrentBall(ballObj);
			GameController.Instance.batController.missshot=false;
			currentballs.Add(ballObj);
			if(GameController.Instance.batController.getCurrentBall()==null){
				GameController.Instance.batController.setCurrentBall(ballObj);
			}
			timer=0;
			increased=false;
			increased_zepplin=false;
			bowlAnim=false;
			// Next gap is the tier's throw time plus up to 0.2 s, same as resetBowlAnim.
			generatetimer=Random.Range(generateTimerOriginal,generateTimerOriginal+0.2F);
			startpoint=false;
		}
	}
	
	public void reset(){
		generatetimer=1;
		timer=0;
		bowlAnim=false;
	}
	
	/// <summary>
	/// A gap of 0 lets the next ready frame with timer above zero spawn a ball.
	/// </summary>
	public void resetTimeToGenerate(){
		generatetimer=0;
	}
	
	/// <summary>
	/// Lengthens the current throw's gap; BatControl adds 1.5 s after a zeppelin hit.
	/// </summary>
	public void increaseGenerateTimer(float time){
		generatetimer=generatetimer+time;
		
	}
	
	/// <summary>
	/// Because the list is in spawn order, the bat moves to the oldest ball still in play, or to
	/// null when none is left.
	/// </summary>
	public void UpdateCurrentBall(GameObject ball){
		currentballs.Remove(ball);
		if(currentballs.Count>0){
			GameController.Instance.batController.setCurrentBall(currentballs.ToArray()[0]);
		}else{
			GameController.Instance.batController.setCurrentBall(null);
		}
	}
	
	public void GenerateBallForTutorial(){
		Ball.GetComponent<MeshRenderer>().enabled=true;
		StartCoroutine(PlayBall());
		Bowler.Play();
	}
	
	
	/// <summary>
	/// In the tutorial throw the bowler plays at once and the ball appears 0.5 s later at
	/// ballThrowPosition. It goes to the bat and the tutorial manager but is not added to
	/// currentballs.
	/// </summary>
	IEnumerator PlayBall(){
		
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("CurrentPos").transform.position=ballOnPitchPosition.position;
		GameObject ballObj=(GameObject)Instantiate(typesofballs[0],ballThrowPosition.position,Quaternion.identity);
		Ball.GetComponent<MeshRenderer>().enabled=false;
		GameController.Instance.batController.setCurrentBall(ballObj);
		GameController.Instance.tutorialManager.currentBall=ballObj;
		yield return 0;
	}
	
	public void TurnOffGenerator(){
		ready=false;
	}

	public void TurnOnGenerator(){
		ready=true;
	}

	/// <summary>
	/// Returns true once the current gap has elapsed, and logs on every call.
	/// </summary>
	public bool CheckisBallReady(){
		Debug.Log("CHECKING");
		if(timer>generatetimer){
			Debug.Log("true");
			return true;
		}
		else
			return false;
		
	}
	
	
}
