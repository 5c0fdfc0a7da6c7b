using UnityEngine;

/// <summary>
/// This example script will equip the game object with the chosen items that you specify.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();

			// InvEquipment is added if it is missing, so equipped items always have a target.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The int overload of Random.Range excludes its upper bound, so quality runs from 0 to
			// 11.
			const int itemQuality = 12;

			for (int b = 0, bmax = itemIDs.Length; b < bmax; ++b)
			{
				int id = itemIDs[b];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					item.quality = (InvGameItem.Quality)Random.Range(0, itemQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else
				{
					// An unknown ID is skipped with a warning, and the remaining IDs are still
					// equipped.
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// Comment this out if you want to preserve this script.
		Destroy(this);
	}
}
