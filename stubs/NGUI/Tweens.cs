// Stand-in for the NGUI library: tweens (UITweener, TweenPosition, TweenScale) and UIPlayTween. Written from the game's calls; not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs in unscaled time, so menus animate while the game is paused at timeScale 0.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 0.3f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mForward = true;

	public void PlayForward() { Play(true); }

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		OnUpdate(mFactor);
	}

	protected void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		bool done = mForward ? mFactor >= 1f : mFactor <= 0f;
		if (done) mFactor = mForward ? 1f : 0f;
		OnUpdate(mFactor);

		if (done)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

/// <summary>
/// Times a play of its own (duration, unscaled) and fires onFinished once at its end. A Play while
/// one runs restarts it.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public bool resetOnPlay;
	public float duration = 0.3f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mTime = -1f;

	public void Play(bool forward)
	{
		mTime = 0f;
		enabled = true;
	}

	void Update()
	{
		if (mTime < 0f) return;
		mTime += Time.unscaledDeltaTime;
		if (mTime < duration) return;
		// Idle before the callbacks, so one of them may start a new play.
		mTime = -1f;
		EventDelegate.Execute(onFinished);
	}
}
