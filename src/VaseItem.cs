/*
 * Repairs the vase once with a selected item named Nastro: the item leaves the inventory, the
 * cocci sprite is blanked, restauro shows vasoSprite, a point is scored and the vase deactivates.
 */
using UnityEngine;

public class VaseItem : Item {
	public GameObject cocci;
	public GameObject restauro;
	public Sprite vasoSprite;
	private bool sleeping;
	
	public override string Interact(Item item, GameObject player) {
		if(active) {
			if(item != null && item.name == "Nastro"){
				player.GetComponent<Inventory>().RemoveItem(item);
				cocci.GetComponent<SpriteRenderer>().sprite = null;
				restauro.GetComponent<SpriteRenderer>().sprite = vasoSprite;
				sleeping = true;
				active = false;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayEnigma();
				return "Brand new.";
			}
			else
				return "An ex MING vase.";
		}
		else
			return null;
	}
}
