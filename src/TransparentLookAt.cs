/*
 * Tints a mesh from greenColor toward redColor by the z gap between the object named CurrentPos
 * and the current ball, divided by 35. Color.Lerp clamps, so gaps of 35 or more give full red.
 * With no ball the mesh is plain redColor.
 */
using UnityEngine;

public class TransparentLookAt : MonoBehaviour 
{
	public Color redColor;
	public Color greenColor;
	public bool calculate=true;
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameController.Instance==null)
		{
			return;
		}
		if(calculate)
		{
			float delta=CalculateNDelta();
			
			delta=Mathf.Abs(delta);
			if(GameController.Instance.batController.getCurrentBall())
			{	
				Color c1=Color.Lerp(greenColor,redColor,delta);
				// The 1.1 scale brightens the blended colour and is applied after the blend, so it
				// also affects the fully red end.
				c1.r=c1.r*1.1f;
				c1.g=c1.g*1.1f;
				c1.b=c1.b*1.1f;
				GetComponent<MeshRenderer>().materials[0].SetColor("_Color",c1);
				}
			else
				GetComponent<MeshRenderer>().materials[0].SetColor("_Color",redColor);
		}
	}
	
	public void StartChanging()
	{
		
	}
	
	private float CalculateNDelta()
	{
		float hit=0;
		if(GameController.Instance.batController.getCurrentBall())
		{
			hit=Mathf.Abs(GameObject.Find("CurrentPos").transform.position.z-GameController.Instance.batController.getCurrentBall().transform.position.z);
		}
		
			float d=35;
		
		float total=hit/d;
		return total;
	}
}
