using UnityEngine;

public class DestroySpark : MonoBehaviour {
    float timer = 0;
    public float limitTimer = 2.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Lifetime in seconds is set per object through limitTimer, 2.5 by default.
        timer += Time.deltaTime;

        if (timer > limitTimer)
        {
            Destroy(gameObject);
        }
	}
}
