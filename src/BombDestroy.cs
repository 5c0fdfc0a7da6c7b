using UnityEngine;

/// <summary>
/// Removes its object a little over two seconds after it starts updating.
/// </summary>
public class BombDestroy : MonoBehaviour {
    float timer = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        if (timer > 2)
        {
            Destroy(gameObject);
        }
	}
}
