/*
 * Feeds the tiger once with a selected item named Carne or Letto-Ariete: the item is consumed, the
 * sprite becomes sleepingTiger, a point is scored and sazia is set. PlayerMovement reads sazia to
 * let the player move right past x 36.
 */
using UnityEngine;

public class TigerItem : Item {
	public GameObject tiger;
	public Sprite sleepingTiger;
	public bool sazia = false;

	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(!sazia){
				if(item != null && item.name == "Carne"){
					tiger.GetComponent<SpriteRenderer>().sprite = sleepingTiger;
					player.GetComponent<Inventory>().RemoveItem(item);
					sazia = true;
					player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
					audio.PlayTiger();
					return "Now it's sleeping";
				}
				if(item != null && item.name == "Letto-Ariete"){
					tiger.GetComponent<SpriteRenderer>().sprite = sleepingTiger;
					player.GetComponent<Inventory>().RemoveItem(item);
					sazia = true;
					player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
					audio.PlayTiger();
					return "Gnammy";
				}
				return "No, she will eat me.";
			}

			else {
				// The tiger stays active after feeding, so later interactions keep returning this
				// reply.
				return "So cute...";
			}
		}
		else
			return null;
	}
}
