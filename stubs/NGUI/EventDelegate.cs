// Stand-in for the NGUI library: EventDelegate, the callback lists the tweens fire. Written from the game's calls; not NGUI's code.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback callback) { mCallback = callback; }

	public void Execute()
	{
		if (mCallback != null) mCallback();
	}

	/// <summary>
	/// Adds the callback unless the same method on the same object is already in the list.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return null;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].mCallback == callback) return list[i];
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// By index, so a callback may add to the list while it runs.
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null) list[i].Execute();
	}
}
