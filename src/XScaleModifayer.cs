/*
 * Rescales this object so its measured width equals XMaxSize percent of screen width, in Awake and
 * in every FixedUpdate unless calulateStartOnly is set.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour 
{
	public bool scaleDownOnly;
	public bool calulateStartOnly;
	public float XMaxSize = 10;
	// Use this for initialization
	void Awake () 
	{
	Calculate();
	}
	
	void FixedUpdate () 
	{
	if(!calulateStartOnly)
	Calculate();
	}
	
	public void Calculate()
	{
	Rect currentBounds = PreviewScreenUtil.getObjectBounds(gameObject);
	
	// A screen 800 pixels wide with XMaxSize 10 gives 80; a width of 40 then doubles the scale.
	float setBounds = (Screen.width/100f) * this.XMaxSize;
	if(currentBounds.width < setBounds && scaleDownOnly)
	return;
	float factor = setBounds / currentBounds.width;
	transform.localScale = transform.localScale * factor;
	}
}
