/*
 * Picks this item up into the first free inventory slot, blanks the scara sprite, deactivates it
 * and scores a point; with a full inventory it stays in place.
 */
using UnityEngine;

public class ScaraItem : Item {
	public GameObject scara;
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(player.GetComponent<Inventory>().AddItem(this)){
				scara.GetComponent<SpriteRenderer>().sprite = null;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayPick();
				return "Come with me";
			}
			return "Inventory full.";
		}
		else
			return null;
	}
}
