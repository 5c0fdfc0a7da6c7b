using UnityEngine;
using System.Collections;

/// <summary>
/// A board at a target point. A penalty board (negativetime) takes time from a ball that hits it
/// and goes after dieLimit balls; a shot board bursts and goes with the ball that shot it. Either
/// way its point is left free and a new board is due.
/// </summary>
public class TargetScript : MonoBehaviour
{
	public bool negativetime;
	public bool canDestroy = true;
	public GameObject whichTarget;
	public int dieCounter;
	public int dieLimit = 3;
	public bool die;

	void Update()
	{
		if (die || (negativetime && dieCounter >= dieLimit))
		{
			Die();
		}
	}

	/// <summary>
	/// A struck ball that hits a penalty board takes the bonus seconds and is spent there, as one
	/// that hits the airship.
	/// </summary>
	void OnCollisionEnter(Collision collide)
	{
		if (negativetime && collide.gameObject.tag == "ball" && collide.gameObject.GetComponent<Ball_Movement>().oncehit)
		{
			Destroy(collide.gameObject);
			GameController.Instance.UpdateTime(false, transform.Find("point").position);
		}
	}

	public void Die()
	{
		Target_System system = GameObject.Find("BallDirection").GetComponent<Target_System>();
		if (system.generatedobjects.Remove(gameObject))
		{
			system.placesleft.Add(whichTarget);
			system.LastPlace = whichTarget.transform.position;
			system.numberToBeGenerated++;
		}
		Destroy(gameObject);
	}

	public IEnumerator DieFromShot(GameObject ball)
	{
		canDestroy = false;
		Instantiate(GameObject.Find("BallDirection").GetComponent<Target_System>().HitSuccess, transform.Find("point").position, Quaternion.identity);
		yield return new WaitForSeconds(0.5f);
		Destroy(ball);
		Die();
	}
}
