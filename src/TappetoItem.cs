/*
 * Lets the player use a selected Letto-Ubriaco item on the carpet once: the item leaves the
 * inventory, the sprite becomes tappetoSpritePieno, a point is scored and the carpet deactivates.
 */
using UnityEngine;

public class TappetoItem : Item {
	public GameObject tappeto;
	public Sprite tappetoSpritePieno;
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(item != null && item.name == "Letto-Ubriaco"){
				player.GetComponent<Inventory>().RemoveItem(item);
				tappeto.GetComponent<SpriteRenderer>().sprite = tappetoSpritePieno;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayEnigma();
				active = false;
				return "MUCH BETTER now.";
			}
			else
				return "A nice persian carpet.";
		}
		else
			return null;
	}
}
