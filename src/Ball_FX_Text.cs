/*
 * While start is set, each frame moves the text upward, grows it and fades its TextMesh alpha
 * toward zero, then clears start once alpha drops below 0.01.
 */
using UnityEngine;

public class Ball_FX_Text : MonoBehaviour {
	public bool start;
	public Color wow;
	public Color perfect;
	public Color good;
	public Color bad;
	public Color miss;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (start) {
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x,transform.localPosition.y+0.2F,transform.localPosition.z),Time.deltaTime / 0.01f); 
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x+0.01F,transform.localScale.y+0.01F,transform.localScale.z+0.01F),Time.deltaTime / 0.1f);
			Color col = GetComponent<TextMesh> ().color ;
			// Each frame closes a deltaTime/0.3 share of the gap to zero, so at 60 fps about 5.6%
			// of the remaining alpha goes per frame.
			col.a = Mathf.Lerp (col.a, 0, Time.deltaTime / 0.3f);
			GetComponent<TextMesh> ().color = col;
			if (col.a < 0.01f)
				start = false;
		}
	}
}
