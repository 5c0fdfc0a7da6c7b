// Stand-in for the NGUI library: the example inventory (items, databases, equipment, storage, item slots). Written from the game's calls; not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Bracers, Boots }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>The model shown when the item is equipped.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public InvBaseItem baseItem { get { return mBaseItem; } }

	/// <summary>Quality and base name, e.g. "Sturdy Sword".</summary>
	public string name { get { return mBaseItem != null ? quality + " " + mBaseItem.name : null; } }
}

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	/// <summary>The enabled databases.</summary>
	public static InvDatabase[] list { get { return mList.ToArray(); } }

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }

	void OnDisable() { mList.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in mList)
			foreach (InvBaseItem bi in db.items)
				if (bi != null && bi.id16 == id) return bi;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot.Boots + 1];

	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Returns what the slot held. An item whose base slot is not this slot comes back unchanged.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = item != null ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || (item != null && (bi == null || bi.slot != slot))) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		foreach (InvAttachmentPoint ap in GetComponentsInChildren<InvAttachmentPoint>())
		{
			if (ap.slot == slot) ap.Attach(bi != null ? bi.attachment : null);
		}

		if (item != null) Debug.Log("Equipped " + item.name + " in " + slot);
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		int i = (int)slot;
		return i >= 0 && i < mItems.Length ? mItems[i] : null;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < mItems.Count ? mItems[slot] : null; }

	/// <summary>
	/// Returns what the slot held. Past maxItemCount the item comes back unchanged.
	/// </summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	/// <summary>The item held by the pointer.</summary>
	static InvGameItem mDraggedItem;

	public static InvGameItem draggedItem { get { return mDraggedItem; } }

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	/// <summary>
	/// A held item is swapped in and the pointer takes what comes back; otherwise the pointer picks
	/// this slot's item up.
	/// </summary>
	protected void OnClick()
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
		else if (observedItem != null) mDraggedItem = Replace(null);
	}

	protected void Update()
	{
		if (label == null) return;
		InvGameItem item = observedItem;
		label.text = item != null ? item.name : "";
	}
}
