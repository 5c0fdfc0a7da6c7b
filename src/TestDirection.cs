/*
 * Turns a screen swipe into the world direction the ball is hit in. Once a held press moves more
 * than 0.1 inch, Update extends the swipe and clips it with LineIntersection against a box drawn
 * on the screen. It then pins the resulting point to the box's top edge and picks a target with
 * CheckTargetsDifferently. The pick is -1 for none, 0 to 99 for an index in
 * Target_System.generatedobjects, or 100 for the moving bonus target. The direction is stored for
 * getFinalDirection, and the chosen object is written to batController.targettobehit. flick blocks
 * further detection until ResetFlick is called.
 */
using System.Linq;
using UnityEngine;

public class TestDirection : MonoBehaviour 
{	
	private Vector3 ScreenCentre;
	public Vector3 firstmousepoint;
	public Vector3 lastmousepoint;
	public Vector3 finalpoint;
	private Vector3 finaldirection;
	Vector3 ballpos;
	Vector3 point;
	Vector3 finaltargetposition;
	public float distance;
	public bool flick;
	/// <summary>
	/// Pixels per inch used to turn pixel distances into inches. It keeps 118 unless Screen.dpi
	/// reports a value between 1 and 1000.
	/// </summary>
	public float dpi=118;
	public bool fingerOn;
	public Vector2 intersection;
	
	public bool right;
	public bool left;
	public bool top;
	public bool bottom;
	
	public bool righthand;
	
	public Vector3 hitTarget;
	
	public Vector3 getFinalDirection()
	{
		return finaldirection;
	}
		
	// Use this for initialization
	void Start () 
	{
		ScreenCentre=new Vector3(Screen.width/2,Screen.height/2,0);
		if(Screen.dpi>1 && Screen.dpi<1000)
		{
			dpi=Screen.dpi;
		}
		intersection=new Vector2();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			firstmousepoint=Input.mousePosition;
			Ray r=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;	
			Physics.Raycast(r,out hit);
		}
		if(Input.GetMouseButton(0) && !flick)
		{
			lastmousepoint=Input.mousePosition;
				// Swipe length in inches: with dpi 118, a 20-pixel move gives about 0.17, which
				// passes the 0.1 threshold.
				distance=(lastmousepoint-firstmousepoint).magnitude/dpi;
				if(distance>0.1f)
				{
					flick=true;
					Debug.Log("FLICK");
					
						Vector3 dir=(lastmousepoint-firstmousepoint).normalized;
						Vector3 diff=(lastmousepoint-firstmousepoint);
						// The 2000-pixel extension makes the segment long enough to reach the box
						// edges from any start point on screen.
						Vector3 extrapolatedmousepos=firstmousepoint+dir*2000;
						
						Vector2 swipeStart=new Vector2(firstmousepoint.x,firstmousepoint.y);
						Vector2 swipeEnd=new Vector2(extrapolatedmousepos.x,extrapolatedmousepos.y);
						
						Vector2 rightBottom=new Vector2((Screen.width-Screen.width/10),Screen.width/10);
						// The top edge sits at height - height/2.6; for example, on a 1080-pixel
						// screen that is about 664.6.
						Vector2 rightTop=new Vector2((Screen.width-Screen.width/10),Screen.height-Screen.height/2.6f);
						Vector2 leftBottom=new Vector2(Screen.width/10,0);
						Vector2 leftTop=new Vector2(0,Screen.height-Screen.height/2.6f);
					// Each side is tested separately and each hit overwrites intersection, so the
					// last side crossed, in the order right, left, top, bottom, sets it; a flick
					// that crosses none keeps the end of its extended segment.
					intersection=swipeEnd;
					right=LineIntersection(swipeStart,swipeEnd,rightBottom,rightTop,ref intersection);
					left=LineIntersection(swipeStart,swipeEnd,leftBottom,leftTop,ref intersection);
					top=LineIntersection(swipeStart,swipeEnd,leftTop,rightTop,ref intersection);
					bottom=LineIntersection(swipeStart,swipeEnd,leftBottom,rightBottom,ref intersection);
					
					
					
					
						// distance is above 0.1 here, so this ratio is above 1. Vector3.Lerp
						// clamps it, so point is the clipped intersection itself.
						float finalpercentage=distance/0.1f;
						lastmousepoint=new Vector3(intersection.x,intersection.y,0);
						point=Vector3.Lerp(firstmousepoint,lastmousepoint,finalpercentage);
						// Only the x of point matters for the column test, since y is fixed to the
						// top edge of the box.
						point.y=Screen.height-Screen.height/2.6f;
						int check=CheckTargetsDifferently(point);
						if(check>-1 && check<100)
						{
							GameObject[] targetstobeDestroyed=GameObject.Find("BallDirection").GetComponent<Target_System>().generatedobjects.ToArray();
							if(GameController.Instance.batController.getCurrentBall())
							{
								// Ordinary targets are aimed at their "point" child through
								// hitTarget. Targets with negativetime are aimed at whatever a ray
								// through the screen point hits, with hitstartgo as the recorded
								// target.
								if(!targetstobeDestroyed[check].GetComponent<TargetScript>().negativetime)
								finaldirection=hitTarget-GameController.Instance.batController.getCurrentBall().transform.position;
								else{
									RaycastHit hit;
									hit=new RaycastHit();
									Ray r=Camera.main.ScreenPointToRay(point);
									Physics.Raycast(r,out hit,20000);
									if(GameController.Instance && GameController.Instance.batController.getCurrentBall())
									finaldirection=hit.point-GameController.Instance.batController.getCurrentBall().transform.position;
									
									GameController.Instance.batController.targettobehit=
										GameController.Instance.batController.hitstartgo;
								}
							}
						}
						else if(check==100)
						{
							// Code 100 aims straight at the moving target's current world
							// position.
							if(GameController.Instance.batController.getCurrentBall())
							finaldirection=GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.transform.position-
								GameController.Instance.batController.getCurrentBall().transform.position;
						}
						else 
						{
							// With no target picked, the ball is aimed at whatever a ray through
							// the swipe point hits within 20000 units.
							RaycastHit hit;
							hit=new RaycastHit();
							Ray r=Camera.main.ScreenPointToRay(point);
							Physics.Raycast(r,out hit,20000);
							if(GameController.Instance && GameController.Instance.batController.getCurrentBall())
							finaldirection=hit.point-GameController.Instance.batController.getCurrentBall().transform.position;	
							
						}
				}
				
		}
		if(Input.GetMouseButtonUp(0))
		{
			
		}
	}
	/// <summary>
	/// Splits the screen into vertical bands height/5 wide. For example, on a 1080-pixel screen the
	/// bands are 216 wide, and x = 500 falls in band 2.
	/// </summary>
	private int CheckTargetsDifferently(Vector3 point)
	{
		GameObject[] targetstobeDestroyed=GameObject.Find("BallDirection").GetComponent<Target_System>().generatedobjects.ToArray();
		int check=-1;
		
		float columnWidth=Screen.height/5f;
		int column=(int)(point.x/columnWidth);
		// Every target in the same band overwrites check, so the last match in generatedobjects
		// order wins.
		for(int i=0;i<targetstobeDestroyed.Length;i++)
		{
			if(targetstobeDestroyed[i]==null)
			{
				continue;
			}
			Vector3 calculateScreenPos=Camera.main.WorldToScreenPoint(targetstobeDestroyed[i].transform.position);
			calculateScreenPos.z=0;
			calculateScreenPos.y=Screen.height-calculateScreenPos.y;
			int targetColumn=(int)(calculateScreenPos.x/columnWidth);
			if(targetColumn==column)
			{
				Debug.Log(targetColumn);
				check=i;
				GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin=false;
			}
		}
		
		if(check==-1)
		{
			// With no band match, the nearest-target test is used instead.
			check=CheckTargets(point);
		}
		
		if(check>-1 && check!=100)
		{
			// hitTarget is set before the bonus and tutorial overrides below, so it reflects the
			// band or nearest-target pick.
			hitTarget=targetstobeDestroyed[check].transform.FindChild("point").position;
		}
		//Restrict zepplin hit
		int zepplinhit=GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.GetComponent<Moving_Target_Script>().counter;
		// The bonus target can only be chosen while its counter is from 2 to 5. This test does not
		// read the zepplin flag, unlike CheckTargets.
		if(zepplinhit<6 && zepplinhit>1)
		{
				Vector3 calculateScreenPos=Camera.main.WorldToScreenPoint(GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.transform.position);
				calculateScreenPos.z=0;
				calculateScreenPos.y=Screen.height-calculateScreenPos.y;
				int zepplinColumn=(int)(calculateScreenPos.x/columnWidth);
				if(zepplinColumn==column)
				{
					check=100;
					GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin=true;
				}
		}
		// During the tutorial the first generated object is always the pick when one exists.
		if(MainController.Instance.isTutorialComplete()==false && targetstobeDestroyed.Length>0)
		{
			check=0;
		}
		
		if(check>-1 && check!=100)
		{
			GameController.Instance.batController.targettobehit
					=targetstobeDestroyed[check];
		}
		else
		{
			GameController.Instance.batController.targettobehit=
				GameController.Instance.batController.hitstartgo;
		}
		Debug.Log(check);
		return check;
		
	}
	/// <summary>
	/// Picks the nearest target whose "point" child is less than one inch from point on screen and
	/// that has canDestroy set and negativetime clear. It writes into the distance field, so
	/// afterwards that field holds the last target's distance, not the swipe length.
	/// </summary>
	private int CheckTargets(Vector3 point)
	{
		GameObject[] targetstobeDestroyed=GameObject.Find("BallDirection").GetComponent<Target_System>().generatedobjects.ToArray();
		int check=-1;
		float compare=10;
		for(int i=0;i<targetstobeDestroyed.Length;i++)
		{
			if(targetstobeDestroyed[i]==null)
			{
				continue;
			}
			Vector3 calculateScreenPos=Camera.main.WorldToScreenPoint(targetstobeDestroyed[i].transform.FindChild("point").position);
			calculateScreenPos.z=0;
			point.z=0;
			distance=Vector3.Distance(calculateScreenPos,point)/dpi;
			if(distance<1 && distance<compare && targetstobeDestroyed[i].GetComponent<TargetScript>().canDestroy && !targetstobeDestroyed[i].GetComponent<TargetScript>().negativetime)
			{
				compare=distance;
				check=i;
				Debug.Log(targetstobeDestroyed[i].name);
			}
		}
		int zepplinhit=GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.GetComponent<Moving_Target_Script>().counter;
		// Uses the same counter window and band width as CheckTargetsDifferently, but only while
		// Target_System.zepplin is set.
		if(GameObject.Find("BallDirection").GetComponent<Target_System>().zepplin && zepplinhit<6 && zepplinhit>1)
		{
			Vector3 calculateScreenPos=Camera.main.WorldToScreenPoint(GameObject.Find("BallDirection").GetComponent<Target_System>().zepplinInstance.transform.position);
			calculateScreenPos.z=0;
			calculateScreenPos.y=Screen.height-calculateScreenPos.y;
			
			// The same counter window and height/5 column as in CheckTargetsDifferently.
			float columnWidth=Screen.height/5f;
			int column=(int)(point.x/columnWidth);
			int zepplinColumn=(int)(calculateScreenPos.x/columnWidth);
			if(zepplinColumn==column)
			{
				check=100;
				GameObject.Find("BallDirection").GetComponent<Target_System>().doHitZepplin=true;
			}
			
			
		}
		if(check>-1 && check!=100)
		{
			GameController.Instance.batController.targettobehit
					=targetstobeDestroyed[check];
		}
		else
		{
			GameController.Instance.batController.targettobehit=
				GameController.Instance.batController.hitstartgo;
		}
		return check;
	}
	public void Reset()
	{
			finalpoint=ScreenCentre;
	}
	/// <summary>
	/// Re-arms flick detection, so the next press and drag can produce a new direction.
	/// </summary>
	public void ResetFlick()
	{
		flick=false;
		lastmousepoint=Vector3.zero;
		firstmousepoint=Vector3.zero;
		distance=0;
	}
	
	// Returns true if the segments intersect; the intersection point is then stored in intersection.
	public bool LineIntersection(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4, ref Vector2 intersection)
	{
	    float Ax,Bx,Cx,Ay,By,Cy,d,e,f,num;
	    float x1lo,x1hi,y1lo,y1hi;
		
		// The first segment runs from p1 to p2 and the second from p3 to p4. Bx and By are
		// reversed (p3 - p4) so that the parameter formulas below share the denominator f.
		Ax = p2.x-p1.x;
	    Bx = p3.x-p4.x;
		// Decide left bound by sign of the ax
	    if ( Ax < 0 )
	    {
	        x1lo = p2.x;
	        x1hi = p1.x;
	    }
	    else
	    {
	        x1hi = p2.x;
	        x1lo = p1.x;
	    }
	
	    // Decide left bound by sign of the bx
	    if ( Bx > 0 )
	    {
	        // Axis do not touch or intersect on left
	        if ( x1hi < p4.x || p3.x < x1lo )
	            return false;
	    }
	    else
	    {
	        // Axis do not touch or intersect on left
	        if ( x1hi < p3.x || p4.x < x1lo ) 
	            return false;
	    }
	
	    Ay = p2.y-p1.y;
	    By = p3.y-p4.y;
		
	    // Decide bottom bound by sign of the ay
	    if ( Ay < 0 )
	    {
	        y1lo = p2.y;
	        y1hi = p1.y;
	    }
	    else
	    {
	        y1hi = p2.y;
	        y1lo = p1.y;
	    }
	
	    // Decide bottom bound by sign of the by
	    if ( By > 0 )
	    {
	        // Axis do not touch or intersect on bottom
	        if ( y1hi < p4.y || p3.y < y1lo )
	            return false;
	    }
	    else
	    {
	        // Axis do not touch or intersect on bottom
	        if ( y1hi < p3.y || p4.y < y1lo )
	            return false;
	    }
	
	    Cx = p1.x-p3.x;
	    Cy = p1.y-p3.y;
	    // d/f and e/f are the positions along each segment. Both must lie between 0 and 1, so each
	    // numerator is checked against f with the sign of f taken into account. Example: p1 (0,0),
	    // p2 (10,10), p3 (0,10), p4 (10,0) give d = -100 and f = -200, which yields (5,5).
	    d = (By*Cx) - (Bx*Cy);  // alpha numerator
	    f = (Ay*Bx) - (Ax*By);  // both denominator
	
	    // alpha tests
	    if ( f > 0 )
	    {
	        if ( d < 0 || d > f )
	            return false;
	    }
	    else
	    {
	        if ( d > 0 || d < f )
	            return false;
	    }
	
	    e = Ax*Cy - Ay*Cx;  // beta numerator
	
	    // beta tests 
	    if ( f > 0 )
	    {
	        if ( e < 0 || e > f )
	            return false;
	    }
	    else
	    {
	        if ( e > 0 || e < f )
	            return false;
	    }
	
	    // check if they are parallel
	    if ( f == 0 )
	        return false;
	
	    // compute intersection coordinates
	    num = d * Ax; // numerator
	    // intersection is written only on success, so a miss leaves the previous value in place.
	    intersection.x = p1.x + num / f; // intersection x
	
	    num = d * Ay;
	    intersection.y = p1.y + num / f;
	
	    return true;
	}

}
