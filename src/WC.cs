/*
 * Works as a bin for up to two items, like Cestino, and also counts Preservativo and Scarafaggio
 * in specialObj. When specialObj reaches 2, wormholeObj shows the wormhole sprite, one extra point
 * is scored and its sound plays.
 */
using UnityEngine;

public class WC : Item {
	private int curObj = 0;
	private int maxObj = 2;
	public SonnItem sonn;
	public TapeItem tape;
	public GameObject wormholeObj;
	public Sprite wormhole;
	public int specialObj = 0;
	public override string Interact(Item item, GameObject player){
		
		// Special items also use up capacity, so the wormhole needs both places to go to them: a
		// bottle followed by a Preservativo leaves curObj at 2, specialObj at 1 and the bin full.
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
				curObj++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayTrash();
				return("One gone.");
			}

			if(item != null && item.name == "Preservativo"){
				player.GetComponent<Inventory>().RemoveItem(item);
				curObj++;
				specialObj++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				// The extra point and sound come only on the interaction that brings the count to
				// exactly 2, while the first special item just gets a puzzled reply.
				if(specialObj == 2){
					wormholeObj.GetComponent<SpriteRenderer>().sprite = wormhole;
					player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
					audio.PlayWarmhole();
					return ("WTF?!");
				}
				return ("Strange...");
			}

			if(item != null && item.name == "Scarafaggio"){
				player.GetComponent<Inventory>().RemoveItem(item);
				curObj++;
				specialObj++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				if(specialObj == 2){
					wormholeObj.GetComponent<SpriteRenderer>().sprite = wormhole;
					player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
					audio.PlayWarmhole();
					return ("WTF?!");
				}
				return ("What?");
			}
			return("Nothing to throw.");
		}
		return("It's full.");
	}
}
