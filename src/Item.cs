using UnityEngine;

public class Item : MonoBehaviour {

	public Sprite icon;						//	Sprite to draw for inventory item
	public string caption;
	public AudioController audio;
	public bool active = true;

	/// <summary>
	/// Base version ignores both arguments and returns a fixed reply.
	/// </summary>
	public virtual string Interact(Item item, GameObject player) {
		return "Nothing happened";
	}
}
