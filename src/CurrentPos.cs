/*
 * Runs a one-off pulse: once start is set, the object widens in x and z until x passes 1.5, then
 * hides, moves far off and takes back its starting scale.
 */
using UnityEngine;

public class CurrentPos : MonoBehaviour {

    public bool start;
    public Vector3 size, originalsize;
	// Use this for initialization
	void Start () {
        originalsize = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
        if (start)
        {
            Vector3 temp = transform.localScale;
            // Lerp toward value+1 with t = deltaTime simply adds deltaTime, so the object grows
            // about one unit per second.
            temp.z = Mathf.Lerp(temp.z, temp.z + 1, Time.deltaTime);
            temp.x = Mathf.Lerp(temp.x, temp.x + 1, Time.deltaTime);
            transform.localScale = temp;
            if (temp.x > 1.5f)
            {
                start = false;
                transform.position = new Vector3(2000, 2000, 2000);
                transform.localScale = originalsize;
                GetComponent<MeshRenderer>().enabled = false;
            }
        }
	}
}
