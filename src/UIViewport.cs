/*
 * Each LateUpdate projects the two markers through the source camera into a normalized viewport
 * rect. It then sets orthographicSize to fullSize times that rect's height.
 */
using UnityEngine;

// Restricts this camera's rendering to the screen area between the topLeft and bottomRight markers,
// as seen by the source camera.
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	private Camera mCam;

	void Start()
	{
		this.mCam = camera;

		// With no source camera assigned, the main camera is used.
		if (this.sourceCamera == null)
		{
			this.sourceCamera = Camera.main;
		}
	}

	void LateUpdate()
	{
		if (this.topLeft != null && this.bottomRight != null)
		{
			Vector3 screenTopLeft = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 screenBottomRight = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Viewport origin is bottom-left, so x comes from topLeft and y from bottomRight;
			// markers at screen (100, 500) and (300, 200) on 800x600 give x 0.125, y 0.333, width
			// 0.25, height 0.5.
			Rect rect = new Rect(screenTopLeft.x / Screen.width, screenBottomRight.y / Screen.height, (screenBottomRight.x - screenTopLeft.x) / Screen.width, (screenTopLeft.y - screenBottomRight.y) / Screen.height);
			float size = this.fullSize * rect.height;

			if (rect != this.mCam.rect)
			{
				this.mCam.rect = rect;
			}

			if (this.mCam.orthographicSize != size)
			{
				this.mCam.orthographicSize = size;
			}
		}
	}
}
