/*
 * Shows a mesh and eases its material alpha toward 0.8 while Tint is set. Once alpha passes 0.45
 * it switches to easing alpha toward 0, then deactivates the object when alpha drops below 0.1.
 */
using UnityEngine;

public class Tint_Alpha : MonoBehaviour {
	public bool Tint;
	public bool sTint;
	
	// Use this for initialization
	void Start () {
		GetComponent<MeshRenderer>().enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Tint)
		{
			if(GetComponent<MeshRenderer>().enabled==false)
				GetComponent<MeshRenderer>().enabled=true;
		    var alph=renderer.material.GetColor("_Color");
			alph.a=Mathf.Lerp(alph.a,0.8f,Time.deltaTime/0.2f);
			renderer.material.SetColor("_Color",alph);
			
			if(sTint==false && alph.a>0.45)
			{
				sTint=true;
				Tint=false;
			}
		}
			
		if(sTint)
		{
			var alph2=renderer.material.GetColor("_Color");
			alph2.a=Mathf.Lerp(alph2.a,0,Time.deltaTime/0.5f);
			renderer.material.SetColor("_Color",alph2);
			
			if(sTint && alph2.a<0.1)
			{
				sTint=false;
					gameObject.SetActive(false);
			}
		}
			
	}
}
