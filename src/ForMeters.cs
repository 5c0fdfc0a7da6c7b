/*
 * Hides its renderer, then each frame faces the main camera and shows the distance to it.
 */
using UnityEngine;

public class ForMeters : MonoBehaviour {
    void Start () {
        renderer.enabled = false;   
    }
 
    void Update () {
        transform.LookAt(Camera.main.transform.position);
        GetComponent<TextMesh>().text = Vector3.Distance (transform.position, Camera.main.transform.position).ToString ();
    }
 
}
