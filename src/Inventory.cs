/*
 * Holds a fixed array of item slots, where null marks an empty slot, plus the index of the
 * selected slot.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {
	public int selected = 0;
	public int maxItems;
	public Item[] items;
	public Item GetSelected (){
		// Returns null when the selected slot is empty, which the Interact methods here check for.
		return items [selected];
	}
	public void Select(int index){
		selected = index;
	}
	/// <summary>
	/// Fills the first null slot and returns false when every slot is taken.
	/// </summary>
	public bool AddItem(Item item){
		for(int i = 0; i < items.Length; i++)
			if(items[i] == null){
				items[i] = item;
				return true;
			}
		return false;
	}
	public bool RemoveItem(Item item){
		for(int i = 0; i < items.Length; i++)
			if(items[i] == item){
				items[i] = null;
				return true;
			}
		return false;
	}
}
