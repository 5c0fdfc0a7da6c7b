using UnityEngine;

/// <summary>
/// The number of a target point, which picks its board's angle in Target_System.angles.
/// </summary>
public class Target_Identity : MonoBehaviour
{
	public int targetnumber;
}
