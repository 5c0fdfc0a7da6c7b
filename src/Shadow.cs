/*
 * Keeps a shadow under the current ball by copying the ball's x and z and keeping its own height.
 * When there is no ball, it moves the shadow far away to 10000.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {
	bool change;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		Vector3 temp=transform.position;
		if(GameController.Instance&&GameController.Instance.batController.getCurrentBall())
		{
			
			temp.z=GameController.Instance.batController.getCurrentBall().transform.position.z;
			temp.x=GameController.Instance.batController.getCurrentBall().transform.position.x;
			transform.position =temp;
			// change ensures the scale is set only once per ball: 0.5 for a bomb ball and 0.2 for
			// any other. It is cleared whenever no ball is present.
			if(GameController.Instance.batController.getCurrentBall().GetComponent<Ball_Movement>().isBombBall&&!change)
			{
				transform.localScale = new Vector3(.5f,.5f,.5f);
				change=true;
			}
			else if(!change)
			{
				transform.localScale = new Vector3(.2f,.2f,.2f);
				change=true;
			}
		}
		else
		{
			transform.position=new Vector3(10000, transform.position.y, 10000);
			change=false;
		}
	}
}
