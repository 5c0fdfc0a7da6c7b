using UnityEngine;

public class HitSuccessLookAt : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	// The object faces the camera only once, at spawn. Later camera moves are not followed.
	transform.LookAt(Camera.main.transform.position);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
