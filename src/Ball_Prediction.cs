using UnityEngine;

/// <summary>
/// Drops a copy of game every 0.5 units of movement, leaving a dotted path.
/// </summary>
public class Ball_Prediction : MonoBehaviour {
	Vector3 currentposition;
	public GameObject game;
	// Use this for initialization
	void Start () {
		currentposition=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(transform.position,currentposition)>0.5F){
			Instantiate(game,transform.position,Quaternion.identity);
			currentposition=transform.position;
		}
	}
}
