using UnityEngine;

/// <summary>
/// The red flash of a bomb ball: shown while start is set, then off after flashTime.
/// </summary>
public class Vignette_UI : MonoBehaviour
{
	public bool start;
	public float flashTime = 0.5f;
	float timer;

	void Update()
	{
		if (start)
		{
			timer += Time.deltaTime;
			if (timer > flashTime)
			{
				timer = 0;
				start = false;
				gameObject.SetActive(false);
			}
		}
	}
}
