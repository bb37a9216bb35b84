/*
 * Hands out the sonn item on the first successful interaction and the tape item on the second,
 * counting them in erazioni, then reports itself empty.
 */
using UnityEngine;

public class ShelfItem : Item {
	private int erazioni = 0;
	public SonnItem sonn;
	public TapeItem tape;

	public override string Interact(Item item, GameObject player){
		if(erazioni < 1){
			// erazioni rises only when AddItem succeeds, so with a full inventory the same item is
			// offered again next time.
			if(player.GetComponent<Inventory>().AddItem(sonn)){
				erazioni++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayDrawer();
				return("Hmmm... Pills");
			}
			return("Can't carry anything");
		}

		if(erazioni < 2){
			if(player.GetComponent<Inventory>().AddItem(tape)){
				erazioni++;
				player.gameObject.GetComponent<PlayerMovement>().gui.AddScore (1);
				audio.PlayDrawer();
				return("Uh, duct tape, it's sticky");
			}
			return("Maybe there's something inside");
		}

		return("Now it's empty");	
	}
}
