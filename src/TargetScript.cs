using UnityEngine;
using System.Collections;

/// <summary>
/// A board at a target point. A penalty board (negativetime) goes after dieLimit balls; a shot
/// board bursts and goes. Either way its point is left free and a new board is due.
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
		Die();
	}
}
