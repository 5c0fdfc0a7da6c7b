using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this component changes nothing at runtime.
/// </summary>
public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
