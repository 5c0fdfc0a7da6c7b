using UnityEngine;

public class ShareLayerGui : MonoBehaviour {


	public UILabel currentScore;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Update does not refresh the label, so call this each time the layer is shown.
	/// </summary>
	public void initializeUI()
	{
		currentScore.text=GameController.Instance.getCurrentScore().ToString();
	}
}
