using UnityEngine;

public class Normal_Particle : MonoBehaviour {
	public bool wham=false;
	public GameObject particle_effect;
	public GameObject this_particle;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<Ball_Movement>().oncehit&&!wham)
		{
		}
	}

	/// <summary>
	/// Sets wham, which Update checks together with the ball's oncehit flag.
	/// </summary>
	public void doEffect()
	{
		wham = true;
	}
	
		
}
