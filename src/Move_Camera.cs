/*
 * Swings this object between its starting rotation and the main camera's starting rotation while
 * fading the batsman material's alpha to match, and plays batsman animations. StartMoving and
 * StartUnMoving set the move and unmove flags that Update acts on each frame; each ease stops
 * within 3 degrees of its target and snaps alpha to 0 or 1.
 */
using UnityEngine;

public class Move_Camera : MonoBehaviour 
{
	Transform originalTransform;
	Quaternion cameraRot,originalRotation;
	Vector3 cameraPos;
	public Animation Batsman;
	public Material BatsMat;
	public bool move,unmove;
	public GameObject CurrentBatsMan;

	// Use this for initialization
	void Start () 
	{
	originalTransform = transform;
	originalRotation = transform.rotation;
	Debug.Log(originalRotation);
	// The camera pose is read once here, so later camera motion does not change where move heads.
	cameraPos = Camera.main.transform.position;
	cameraRot = Camera.main.transform.rotation;
	
	
	Color c = BatsMat.GetColor("_Color");
	c.a = 1;
	BatsMat.SetColor("_Color",c);
	Batsman.wrapMode = WrapMode.ClampForever;
	}
	
	// Update is called once per frame
	void Update ()
	{
	if(move)
	{
	// Lerp by Time.deltaTime closes a fixed fraction of the remaining angle each frame, about 1.7%
	// at 60 fps, so it never arrives exactly; the 3 degree check below ends it.
	transform.rotation = Quaternion.Lerp(transform.rotation,cameraRot,Time.deltaTime);
	Color c = BatsMat.GetColor("_Color");
	c.a = Mathf.Lerp(c.a,0,Time.deltaTime);
	BatsMat.SetColor("_Color",c);
		if(Quaternion.Angle(cameraRot,transform.rotation) <3)
		{
			c = BatsMat.GetColor("_Color");
			c.a = 0;
			BatsMat.SetColor("_Color",c);
			// Disabling the component stops Update; startReMoving and StartUnMoving turn it back
			// on.
			this.enabled = false;
			move = false;
			
			CurrentBatsMan.SetActive(false);
		}
		
	}
	
		
		if(unmove)
	{
	transform.rotation = Quaternion.Lerp(transform.rotation,originalRotation,Time.deltaTime);
	Color c = BatsMat.GetColor("_Color");
	c.a = Mathf.Lerp(c.a,1,Time.deltaTime);
	BatsMat.SetColor("_Color",c);
		if(Quaternion.Angle(originalRotation,transform.rotation) <3)
		{
			c = BatsMat.GetColor("_Color");
			c.a = 1;
			BatsMat.SetColor("_Color",c);
			this.enabled = true;
			unmove = false;
		}
		
	}
	
	}
	
	public void startReMoving()
	{
	Color c = BatsMat.GetColor("_Color");
	c.a = 1;
	BatsMat.SetColor("_Color",c);
	this.enabled = true;
	transform.rotation = originalRotation;
	
	
	CurrentBatsMan.SetActive(true);
	Batsman.wrapMode = WrapMode.Loop;
	
	Batsman.animation["Ready_Batsman"].time = 0;
	Batsman.animation["Ready_Batsman"].speed = 0.8f;
	Batsman.Play("Ready_Batsman");
	}
	
	public void StartMoving()
	{
	GameController.Instance.ballGenerator.reset();
	unmove  = false;
	move = true;
	// Start sets ClampForever, so the first call only switches to Loop; later calls reset rotation
	// and alpha at once through startReMoving.
	if(Batsman.wrapMode == WrapMode.Loop)
	startReMoving();
	else
	{
	Batsman.wrapMode = WrapMode.Loop;
	
	Batsman.animation["Ready_Batsman"].speed = 0.8f;
	Batsman.Play("Ready_Batsman");
	}
	}
	public void StartUnMoving()
	{
	Debug.Log("Unmoving");
		CurrentBatsMan.SetActive(true);
	move  = false;
	unmove = true;
	Batsman.wrapMode = WrapMode.ClampForever;
	
	Batsman.animation["idle_batsman"].speed = 0.8f;
	Batsman.Play("idle_batsman");
	this.enabled = true;
	}
	public void PlayIdle()
	{
	Batsman.Play("idle_batsman");
	}
	
	public void ReturnPlayerToOriginal()
	{
	Color c = BatsMat.GetColor("_Color");
	c.a = 1;
	BatsMat.SetColor("_Color",c);
	}
}
