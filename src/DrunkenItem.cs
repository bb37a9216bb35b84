/*
 * Picks this item up into the first free inventory slot, blanks the drunk sprite, deactivates it,
 * scores a point and plays the gasp sound.
 */
using UnityEngine;

public class DrunkenItem : Item {
	public GameObject drunk;
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(player.GetComponent<Inventory>().AddItem(this)){
				drunk.GetComponent<SpriteRenderer>().sprite = null;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayGasp();
				return "This could be useful";
			}
			else
				return "Can't carry this now";
		}
		else
			return null;
	}
}
