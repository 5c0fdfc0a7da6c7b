using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This example script can be attached to a button. When the button gets pressed, it will equip the specified
/// equipment with a random item from the first item database defined in the Global Inventory Tool.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Items come only from the first database, so InvDatabase.list must hold at least one
		// entry.
		List<InvBaseItem> items = InvDatabase.list[0].items;

		if (items.Count == 0) return;

		const int itemQuality = 12;

		// The int overload excludes items.Count, so i is always a valid index. The earlier empty
		// check keeps the range non-empty.
		int i = Random.Range(0, items.Count);
		InvBaseItem bi = items[i];
		InvGameItem gi = new InvGameItem(i, bi);
		gi.quality = (InvGameItem.Quality)Random.Range(0, itemQuality);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(gi);
	}
}
