/*
 * Shows the screen's reported DPI in this object's GUI text.
 */
using UnityEngine;

public class DPI : MonoBehaviour
{
	void Start()
	{
		guiText.text = Screen.dpi.ToString ();
	}

	void Update()
	{
	}
}
