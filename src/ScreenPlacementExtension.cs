/*
 * Places an object at one of nine screen anchors, inset by a pixel offset, while keeping its Z
 * distance from the camera. Every overload feeds DoScreenPlacement and fills in Camera.main and a
 * zero offset when those are not passed.
 */
using UnityEngine;

public static class ScreenPlacementExtension {
	public static void ScreenPlacement(this GameObject target, ScreenPosition position){
		DoScreenPlacement(target.transform,position,Vector2.zero,Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement(target.transform,position,Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement(target.transform,position,pixelsFromEdge,Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement(target.transform,position,pixelsFromEdge,renderingCamera);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position){
		DoScreenPlacement(target.transform,position,Vector2.zero,Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera){
		DoScreenPlacement(target.transform,position,Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge){
		DoScreenPlacement(target.transform,position,pixelsFromEdge,Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		DoScreenPlacement(target.transform,position,pixelsFromEdge,renderingCamera);
	}
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera){
		Vector3 result = Vector3.zero;
		// ScreenToWorldPoint takes its z as distance from the camera, here the Z gap; a camera at
		// z -10 and a target at z 0 give depth 10, which matches view distance when the camera
		// faces along +Z.
		float depth = -renderingCamera.transform.position.z+target.position.z;
		switch(position){
		case ScreenPosition.UpperLeft:
			// Screen y grows upward, so upper anchors subtract the y offset from Screen.height to
			// move down from the top edge.
			result = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x,Screen.height - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.UpperMiddle:
			// Screen.width/2 is integer division, so a screen 1025 pixels wide gives 512; the x
			// offset then shifts right of centre.
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x,Screen.height - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.UpperRight:
			// Right anchors subtract x to move inward: a 1024x768 screen with offset (20,10) gives
			// screen point (1004,758).
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x,Screen.height - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.Left:
			result = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x,(Screen.height/2) - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.Middle:
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x,Screen.height/2 - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.Right:
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x,Screen.height/2 - pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.LowerLeft:
			// Lower anchors add y, moving up from the bottom edge.
			result = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x,pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.LowerMiddle:
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x,pixelsFromEdge.y,depth));
			break;
		case ScreenPosition.LowerRight:
			result = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, depth));
			break;
		}
		// A position outside the nine cases leaves result at zero, which sends the target to the
		// world origin.
		target.transform.position = result;
	}
	
}
