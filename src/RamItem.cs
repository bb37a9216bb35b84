/*
 * Gives the ram two stages. Using a selected Sonnifero swaps in the icon sprite and marks the ram
 * asleep, and a later interaction while it sleeps picks it up into the inventory. Each stage
 * scores a point.
 */
using UnityEngine;

public class RamItem : Item {
	public GameObject ram;
	private bool sleeping;
	
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(item != null && item.name == "Sonnifero"){
				ram.GetComponent<SpriteRenderer>().sprite = icon;
				player.GetComponent<Inventory>().RemoveItem(item);
				sleeping = true;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlaySheep();
				return "Now it's sleeping";
			}
			// Until sleeping is set, any interaction without a Sonnifero gets the bite reply and
			// changes nothing.
			if(sleeping){
				if(player.GetComponent<Inventory>().AddItem(this)){
					ram.GetComponent<SpriteRenderer>().sprite = null;
					active = false;
					player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
					audio.PlayPick();
					return "Come with me";
				}
				else {
					return "There's no place for sleeping ones";
				}
			}
			else
				return "Ouch! It bit me";
		}
		else
			return null;
	}
}
