using UnityEngine;

/// <summary>
/// Empty placeholder behaviour.
/// </summary>
public class BatScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
