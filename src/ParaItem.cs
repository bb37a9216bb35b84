using UnityEngine;

/// <summary>
/// Needs "Letto-Ubriaco" selected in the inventory. It consumes that item, swaps in the lamp
/// sprite, deactivates and scores 1. Any other selection only complains.
/// </summary>
public class ParaItem : Item {
	public GameObject para;
	public Sprite drunkLamp;
	private bool sleeping;
	
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(item != null && item.name == "Letto-Ubriaco"){
				player.GetComponent<Inventory>().RemoveItem(item);
				para.GetComponent<SpriteRenderer>().sprite = drunkLamp;
				sleeping = true;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayEnigma();
				return "MUCH BETTER now.";
			}
			else
				return "Where is the rest ?!";
		}
		else
			return null;
	}
}
