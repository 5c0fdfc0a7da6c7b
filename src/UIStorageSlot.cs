using UnityEngine;

/// <summary>
/// Visual representation of the storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// This is the index into storage. With no storage assigned, nothing is shown and drops come
	/// back unchanged.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// What item to display.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null ? storage.GetItem(slot) : null); } }

	/// <summary>
	/// Ask the drop sources if they can be placed into this item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null ? storage.Replace(slot, item) : item); }
}
