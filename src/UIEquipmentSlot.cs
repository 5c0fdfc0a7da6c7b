using UnityEngine;

/// <summary>
/// Visual representation of the equipped item.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// The same slot is used for both reading and replacing, so this view always shows the piece it
	/// swaps.
	/// </summary>
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// What item to display.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null ? equipment.GetItem(slot) : null); } }

	/// <summary>
	/// Ask the drop sources if they can be placed into this item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		if (equipment != null) return equipment.Replace(slot, item);
		// Without equipment the incoming item comes back unchanged, so nothing is swapped in.
		return item;
	}
}
