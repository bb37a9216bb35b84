/*
 * Acts as a bin for at most two items: a selected item named Bottiglie2 or Perizoma is removed
 * from the inventory, counted and scored.
 */
using UnityEngine;

public class Cestino : Item {
	private int curObj;
	private int maxObj = 2;
	public SonnItem sonn;
	public TapeItem tape;
	public override string Interact(Item item, GameObject player){

		// The capacity check comes first, so after two items every interaction answers "It's
		// full." whatever is selected.
		if(curObj < maxObj){
			if(item != null && item.name == "Bottiglie2"){
				player.GetComponent<Inventory>().RemoveItem(item);
				curObj++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayTrash();
				return("One gone.");
			}

			if(item != null && item.name == "Perizoma"){
				player.GetComponent<Inventory>().RemoveItem(item);
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				curObj++;
				audio.PlayTrash();
				return("One gone.");
			}
			return("Nothing to throw.");
		}
		return("It's full.");
	}
}
