/*
 * Interact returns null, so setSpeech leaves the shown speech text unchanged.
 */
using UnityEngine;

public class TapeItem : Item {
	public override string Interact(Item item, GameObject player) {
		return null;
	}
}
