using UnityEngine;

/// <summary>
/// Screen measures of objects.
/// </summary>
public static class PreviewScreenUtil
{
	/// <summary>
	/// The object's rectangle on screen, in pixels: the corners of its renderer's bounds seen by
	/// the main camera.
	/// </summary>
	public static Rect getObjectBounds(GameObject target)
	{
		Bounds b = target.renderer.bounds;
		float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
		for (int i = 0; i < 8; i++)
		{
			Vector3 corner = new Vector3((i & 1) == 0 ? b.min.x : b.max.x, (i & 2) == 0 ? b.min.y : b.max.y, (i & 4) == 0 ? b.min.z : b.max.z);
			Vector3 p = Camera.main.WorldToScreenPoint(corner);
			xMin = Mathf.Min(xMin, p.x);
			xMax = Mathf.Max(xMax, p.x);
			yMin = Mathf.Min(yMin, p.y);
			yMax = Mathf.Max(yMax, p.y);
		}
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}
}
