/*
 * Picks the bottle up once: it goes into the first free inventory slot, the bott sprite is
 * blanked, the item deactivates and a point is scored.
 */
using UnityEngine;

public class Bottle1Item : Item {
	public GameObject bott;

	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(player.GetComponent<Inventory>().AddItem(this)){
				bott.GetComponent<SpriteRenderer>().sprite = null;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayPick();
				return "Gotcha";
			}
			else
				return "Inventory full.";
		}
		else
			return null;
	}
}
