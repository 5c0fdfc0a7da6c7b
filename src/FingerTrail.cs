/*
 * Keeps this object just in front of the camera under the cursor while the left mouse button is
 * held, and shows TrailHead on press.
 */
using UnityEngine;

public class FingerTrail : MonoBehaviour 
{
	Vector3 trailPosition;
	public GameObject TrailHead;
	bool isActive;
	// Use this for initialization
	void Start () {
	
	}
	
	public bool vanishHead;
	// Update is called once per frame
	void Update ()
	{
	if(Input.GetMouseButtonDown(0))
	{
	TrailHead.SetActive(true);
	}

	if(Input.GetMouseButton(0))
	{	
			Ray r = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			// Ray direction is unit length, so this point lands one world unit past the ray
			// origin.
			Vector3 trailPos = r.origin + r.direction;
			transform.position = trailPos;
	
	}
	
	
		if(Input.GetMouseButtonUp(0))
		{
		vanishHead = true;
		}
		
		if(vanishHead)
		{
		}
		
	}
	
}
