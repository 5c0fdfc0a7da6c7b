/*
 * Spawns and tracks the targets that the ball can be aimed at. Start collects every object tagged
 * target_points into placesleft. Each spawn removes the point it uses from that list, so a point
 * is not reused while it is out of the list. Update calls Generate every frame while the tutorial
 * is complete and numberToBeGenerated is above zero. Other scripts read generatedobjects to aim,
 * and they feed numberOfHits, which arms the moving bonus target that increaseTargetCounter shows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Target_System : MonoBehaviour 
{
	public int refreshCount=0;
	private int refreshLimit=3;
	
	/// <summary>
	/// Indexes 0, 1 and 3 are used directly by the spawn code, and targetstogenerate holds further
	/// indexes into this array.
	/// </summary>
	public GameObject[] typeOfTargets=new GameObject[4];
	
	public int numberoftargets;
	
	public bool canGenerate;
	
	public int[] whichtargets;
	
	public GameObject[] movingTargets=new GameObject[1];
	
	public GameObject[] targetgenerationpoints=new GameObject[4];
	
	public int negativeCounterLimit=1;
    public int numberOfHits=0;
	
	public bool zepplin=false;
	bool zepplinInstantiate=false;
	public GameObject zepplinInstance;
	
	public int zepplinCounter=2;
	public bool doHitZepplin=false;
	public int lowZepplinLimit=5;
	public int hightZepplinLimit=10;
	
	public GameObject bgTint;
	
	public GameObject HitSuccess;
	
	/// <summary>
	/// Indexes into typeOfTargets, one of which is drawn at random in the second branch of the type
	/// choice.
	/// </summary>
	public int []targetstogenerate=new int[2];
	
	/// <summary>
	/// Only read here, by Generate, which avoids spawning at this position.
	/// </summary>
	public Vector3 LastPlace;
	
	public List<GameObject> generatedobjects=new List<GameObject>();
	public List<GameObject> placesleft=new List<GameObject>();
	public List<GameObject> nonNegativeTargets=new List<GameObject>();
	
	/// <summary>
	/// Indexed by the Target_Identity.targetnumber of a spawn point, so it needs an entry for every
	/// point number in the scene.
	/// </summary>
	public Vector3 [] angles=new Vector3[5];
	
	public int numberToBeGenerated=2;
	// Use this for initialization
	void Start () 
	{
		// Created once and parked far out of view, then reused: increaseTargetCounter re-arms it
		// and reset puts it to sleep.
		zepplinInstance=Instantiate(movingTargets[0],new Vector3(10000,10000,10000),movingTargets[0].transform.rotation) as GameObject;
		targetgenerationpoints=GameObject.FindGameObjectsWithTag("target_points");
		for(int i=0;i<targetgenerationpoints.Length;i++)
		{	
			placesleft.Add(targetgenerationpoints[i]);
		}
		// Until the tutorial is complete no initial targets are spawned and generation stays off.
		if(MainController.Instance.isTutorialComplete())
		{
			
			
			GenerateAll();
		}
		else
		{
			canGenerate=false;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(MainController.Instance.isTutorialComplete())
		{
			canGenerate=true;	
		}
		else
		{
			canGenerate=false;
		}
        // BatControl counts numberOfHits on each six while no airship flies; when it reaches the
        // threshold the bonus is armed and a new threshold in [lowZepplinLimit, hightZepplinLimit)
        // is drawn, since the int Random.Range excludes the upper bound.
        if (zepplinCounter == numberOfHits)
        {
            zepplinInstantiate = true;
            numberOfHits = 0;
            zepplinCounter = Random.Range(lowZepplinLimit, hightZepplinLimit);
        }
		if(canGenerate && numberToBeGenerated>0)
		Generate();
	}
	public void GenerateAll()
	{
		int randomplace;
		GameObject targettoGenerate=null;
		int randomnumberofTargets;	
		// Fills only the free slots, so a call with numberoftargets already reached spawns
		// nothing.
		int dif = numberoftargets-generatedobjects.Count;
		for(int i=0;i<dif;i++)
		{
			randomplace=Random.Range(0,placesleft.Count);
			// Type choice: index 3 is used while fewer than negativeCounterLimit generated objects
			// have negativetime set. Otherwise a random targetstogenerate entry is used if more
			// than one slot would remain for other targets. For example, with numberoftargets 4
			// and one negative target, 4 - 1 = 3 > 1. Otherwise only prefab types without
			// negativetime are candidates.
			if(GetNumberofNegativeTargets()<negativeCounterLimit )
			{
				targettoGenerate=typeOfTargets[3];
			}
			else if((numberoftargets-(GetNumberofNegativeTargets()))>1)
			{
				randomnumberofTargets=Random.Range(0,targetstogenerate.Length);
				targettoGenerate=typeOfTargets[targetstogenerate[randomnumberofTargets]];
			}
			else
			{
				// nonNegativeTargets is a scratch list that is filled and cleared within a single
				// pick.
				for(int j=0;j<typeOfTargets.Length;j++)
				{
					if(!typeOfTargets[j].GetComponent<TargetScript>().negativetime)
					{
						nonNegativeTargets.Add(typeOfTargets[j]);
					}
				}
				targettoGenerate=nonNegativeTargets.ToArray()[
					Random.Range(0,nonNegativeTargets.Count)];
				nonNegativeTargets.Clear();
			}
			Quaternion ro = this.transform.rotation;
			ro.eulerAngles = angles[placesleft.ToArray()[randomplace].GetComponent<Target_Identity>().targetnumber];
			GameObject t = Instantiate(targettoGenerate,placesleft.ToArray()[randomplace].transform.position,ro) as GameObject;
			generatedobjects.Add(t);
			numberToBeGenerated=0;
			t.GetComponent<TargetScript>().whichTarget=placesleft.ToArray()[randomplace];
			// Taking the point out of placesleft keeps a second target from being put on it.
			placesleft.Remove(placesleft.ToArray()[randomplace]);
		}
		canGenerate=true;
	}

	void Generate()
	{
		// canGenerate is cleared first, and only the paths that spawn or exit the tutorial branch
		// set it back. Update recomputes it every frame regardless.
		canGenerate=false;
		int randomplace;
		GameObject targettoGenerate=null;	
		int randomnumberofTargets=0;
		
		int dif=numberoftargets-generatedobjects.Count;
		if(!MainController.Instance.isTutorialComplete())
		{
			if(TutorialManager.Instance==null)
			{
				canGenerate=true;
				return;
			}
			// TutorialManager returns a point number. The loop below turns it into an index in
			// placesleft by matching object names "target" plus that number.
			randomplace=TutorialManager.Instance.getTargetPosition();
			if(randomplace!=-1
				&&numberToBeGenerated>0)
			{
				targettoGenerate=typeOfTargets[0];
				Quaternion ro = this.transform.rotation;
				GameObject[] t=placesleft.ToArray();
				for(int i=0;i<t.Length;i++)
				{
					if(t[i].name=="target"+randomplace.ToString())
					{
						randomplace=i;
						break;
					}
				}
				ro.eulerAngles = angles[placesleft.ToArray()[randomplace].GetComponent<Target_Identity>().targetnumber];
				GameObject tt = Instantiate(targettoGenerate,placesleft.ToArray()[randomplace].transform.position,ro) as GameObject;
				generatedobjects.Add(tt);
				numberToBeGenerated=0;
				tt.GetComponent<TargetScript>().whichTarget=placesleft.ToArray()[randomplace];
				placesleft.Remove(placesleft.ToArray()[randomplace]);		
			}
			canGenerate=true;
			return;
		}
		
		for(int i=0;i<dif;i++)
		{
			// The index is drawn before the copy below is altered, so it may land on a neighbour
			// that was copied over the LastPlace slot.
			randomplace=Random.Range(0,placesleft.Count);
			
			GameObject[] places=placesleft.ToArray();
			// Overwrites in the array copy any point at LastPlace with its neighbour, so the new
			// target is not put where the last one was, unless it is the only point left.
			for(int j=0;j<places.Length;j++)
			{
				if(places[j].transform.position==LastPlace && places.Length>1)
				{
					if(j==places.Length-1)
					{
						places[j]=places[j-1];
					}
					else
					{
						places[j]=places[j+1];
					}
				}
			}
			

			
			if(GetNumberofNegativeTargets()<negativeCounterLimit )
			{
				targettoGenerate=typeOfTargets[3];
				Debug.Log("negative");
			}
			else if((numberoftargets-(GetNumberofNegativeTargets()))>1)
			{
				randomnumberofTargets=Random.Range(0,targetstogenerate.Length);
				targettoGenerate=typeOfTargets[targetstogenerate[randomnumberofTargets]];
			}
			else
			{
				for(int j=0;j<typeOfTargets.Length;j++)
				{
					if(!typeOfTargets[j].GetComponent<TargetScript>().negativetime)
					{
						nonNegativeTargets.Add(typeOfTargets[j]);
					}
				}
				targettoGenerate=nonNegativeTargets.ToArray()[
					Random.Range(0,nonNegativeTargets.Count)];
				nonNegativeTargets.Clear();
			}
			
			Quaternion ro = this.transform.rotation;
			ro.eulerAngles = angles[places[randomplace].GetComponent<Target_Identity>().targetnumber];
			GameObject t = Instantiate(targettoGenerate,
				places[randomplace].transform.position,ro) as GameObject;
			generatedobjects.Add(t);
			// Counts down once per spawn, so Update stops calling Generate after
			// numberToBeGenerated spawns.
			numberToBeGenerated--;
			t.GetComponent<TargetScript>().whichTarget=places[randomplace];
			// Removes the point that was actually used, which can be the neighbour rather than the
			// randomly drawn slot.
			placesleft.Remove(places[randomplace]);
			canGenerate=true;
		}
		
	}
	
	public void GenerateForTutorial(int thatpoint)
	{
		
		GameObject targettoGenerate=null;	
		
		targettoGenerate=typeOfTargets[1];
		// Looked up by name across the whole scene, not in placesleft.
		GameObject g= GameObject.Find("target"+thatpoint);
		Quaternion ro = this.transform.rotation;
		ro.eulerAngles = angles[g.GetComponent<Target_Identity>().targetnumber];
		GameObject tt = Instantiate(targettoGenerate,g.transform.position,ro) as GameObject;
		Debug.Log(g.transform.position);
		generatedobjects.Add(tt);
		numberToBeGenerated=0;
		tt.GetComponent<TargetScript>().whichTarget=g;
		placesleft.Remove(g);		
		canGenerate=true;
		
		
	}
	
	public void Clear()
	{
		// Turns off the target system held by GameController before the targets are killed. Die
		// runs on an array copy, so changes to generatedobjects during the loop do not affect it.
		GameController.Instance.targetSystem.enabled=false;
		GameObject[] targettoClear=generatedobjects.ToArray();
		for(int i=0;i<targettoClear.Length;i++)
		{
			targettoClear[i].GetComponent<TargetScript>().Die();
		}
	}
	
	public void increaseTargetCounter()
	{
		GameObject[] aliveTargets=generatedobjects.ToArray();
		if(aliveTargets!=null)
		for(int i=0;i<aliveTargets.Length;i++)
		{
			if(aliveTargets[i]!=null && aliveTargets[i].GetComponent<TargetScript>())
			{
				// Only targets with negativetime have dieCounter advanced. Entries that are null
				// or have no TargetScript are skipped.
				if(aliveTargets[i].GetComponent<TargetScript>().negativetime)
				{
					aliveTargets[i].GetComponent<TargetScript>().dieCounter++;
				}
			}
		}
		
			// The bonus is shown only once it has been armed by the hit count in Update and the
			// tutorial is complete. It restarts from the far-off parked position with its counter
			// at 0.
			if(zepplinInstantiate && MainController.Instance.isTutorialComplete())
			{
				zepplinInstance.renderer.enabled=true;
				zepplinInstance.transform.position=new Vector3(10000,10000,10000);
				zepplinInstance.GetComponent<Moving_Target_Script>().counter=0;
				zepplinInstance.GetComponent<Moving_Target_Script>().move=true;
				zepplinInstantiate=false;
				zepplin=true;
			}
			
	}
	
	public void reset()
	{
		Clear();
		numberOfHits=0;
		numberToBeGenerated=2;
		// A fresh threshold is drawn, so the hit count needed for the next bonus varies from round
		// to round.
		zepplinCounter=Random.Range(lowZepplinLimit,hightZepplinLimit);
		GameObject[] aliveTargets=generatedobjects.ToArray();
		for(int i=0;i<aliveTargets.Length;i++)
		{
			aliveTargets[i].GetComponent<TargetScript>().die=true;
		}
		zepplinInstance.GetComponent<Moving_Target_Script>().JustSleep();
	}
	
	int GetNumberofNegativeTargets()
	{
		int number=0;
		GameObject[] aliveTargets=generatedobjects.ToArray();
		for(int i=0;i<aliveTargets.Length;i++)
		{
			
			// Reads TargetScript on every entry without checking for null.
			if(aliveTargets[i].GetComponent<TargetScript>().negativetime)
			{
				number++;
			}
		}
		return number;
	}
}
