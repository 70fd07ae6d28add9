using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-match inventory: the items carried and the items that can be crafted from them.
/// </summary>
public class NewInventory : MonoBehaviour
{
	public static NewInventory Instance { get; private set; }

	public List<Item> Items = new List<Item>();
	public List<ItemToCraft> ItemsToCraft = new List<ItemToCraft>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Refreshes each item's quantity, and marks each craft available when the items held of its kind reach
	/// its quantity.
	/// </summary>
	public void CheckAllInvItems()
	{
		foreach(Item item in Items)
		{
			item.UpdateQuantityOfItem();
		}
		foreach(ItemToCraft craft in ItemsToCraft)
		{
			int held = 0;
			foreach(Item item in Items)
			{
				if(item.NumberItem == craft.NumItem)
				{
					held += item.QuantityOfItem;
				}
			}
			if(held >= craft.QuantityOfItem)
			{
				craft.ItemToCraftAval();
			}
			else
			{
				craft.ItemToCraftNOTAval();
			}
		}
	}

	/// <summary>
	/// The carried items are lost on death.
	/// </summary>
	public void RemoveNotNeedInvItems()
	{
		foreach(Item item in Items)
		{
			Destroy(item.gameObject);
		}
		Items.Clear();
		CheckAllInvItems();
	}
}
