/*
 * Completes the trophy with one selected item: Letto-Ubriaco shows trofeoSpriteUomo and
 * Letto-Ariete shows trofeoSpriteCapra. Either way the item is consumed, a point is scored and the
 * trophy deactivates, so only the first accepted item takes effect.
 */
using UnityEngine;

public class TrofeoItem : Item {
	public GameObject trofeo;
	public Sprite trofeoSpriteCapra;
	public Sprite trofeoSpriteUomo;
	
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(item != null && item.name == "Letto-Ubriaco"){
				player.GetComponent<Inventory>().RemoveItem(item);
				trofeo.GetComponent<SpriteRenderer>().sprite = trofeoSpriteUomo;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayEnigma();
				return "Wonderful.";
			}
			if(item != null && item.name == "Letto-Ariete"){
				player.GetComponent<Inventory>().RemoveItem(item);
				trofeo.GetComponent<SpriteRenderer>().sprite = trofeoSpriteCapra;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayEnigma();
				return "Nice.";
			}
			// Any other selection, including an empty slot, leaves the trophy unchanged.
			return "It lose the head.";
		}
		else
			return null;
	}
}
