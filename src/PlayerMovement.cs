/*
 * Drives one player character: horizontal movement, an in-game menu toggle, and interaction with
 * the Item it is touching. player1 picks the input names, with P2 appended for the second player.
 * Trigger callbacks keep lastItem and its caption current. Update sends the Action button to
 * lastItem.Interact along with the selected inventory item and shows the reply for speechTime
 * seconds. FixedUpdate moves the Rigidbody within fixed x limits.
 */
using UnityEngine;
using System;

public class PlayerMovement : MonoBehaviour {
	public float speed = 6f;
	public TextMesh info;
	public TextMesh speech;
	private float speechReset = 0;
	private int speechTime = 2;
	public bool player1 = true;
	private Vector3 movement;
	private Rigidbody playerRigidbody;
	private Item lastItem;
	public GUI gui;
	public GameObject menu;
	private bool inMenu;
	public Animator anim;
	public TigerItem tiger;
	private float menuWait = 0.2f;

	void Awake(){
		playerRigidbody = GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Remembers the Item touched. OnTriggerExit clears it with the caption, so Action acts only
	/// on an item the player is at.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other != null && other.gameObject != null){
			Item item = other.gameObject.GetComponent<Item>();
			if(item != null){
				lastItem = item;
				if(item.active)
					info.text = item.caption;
			}
		}
	}

	void OnTriggerExit(Collider other){
		lastItem = null;
		info.text = string.Empty;
	}

	void Update () {
		// While the menu is open the info caption is hidden, and movement and actions pause until
		// it closes.
		if(Input.GetButtonDown("Menu" + (player1?string.Empty:"P2"))){
			inMenu = !inMenu;
			menu.SetActive(inMenu);
			info.gameObject.SetActive(!inMenu);
		}


		if(inMenu){
			if(menuWait > 0)
				menuWait -= Time.deltaTime;
			else{
				float horiz = Input.GetAxisRaw("Horizontal" + (player1?string.Empty:"P2"));
				// Adding menuItem.Length before the modulo keeps the index non-negative: with 4
				// entries at index 0, pressing left gives (0 + 4 - 1) % 4 = 3.
				gui.SelectItem((gui.GetIndex() + gui.menuItem.Length + Mathf.RoundToInt(horiz)) % gui.menuItem.Length);
				// After a step the selection waits 0.2 seconds, so holding the axis steps through
				// the entries instead of moving one per frame.
				if(Mathf.Abs(horiz) > .5)
					menuWait = 0.2f;
			}
		}
		else{
			// speechReset counts down from speechTime after each reply, and once it reaches zero
			// the bubble is cleared every frame.
			if(speechReset <= 0)
				speech.text = string.Empty;
			else
				speechReset -= Time.deltaTime;
			
			if(lastItem != null){
				if(Input.GetButtonDown("Action" + (player1?string.Empty:"P2"))){
					setSpeech(lastItem.Interact(gameObject.GetComponent<Inventory>().GetSelected(), gameObject));
					// The caption is refreshed after the interaction because Interact may have
					// deactivated the item.
					if(lastItem != null && lastItem.active)
						info.text = lastItem.caption;
					else
						info.text = string.Empty;
				}
			}
		}
	}

	void setSpeech(string text){
		// Null replies, which inactive items return, leave the current text and timer untouched.
		if(text != null)
		{
			speechReset = speechTime;
			speech.text = text;
		}
	}

	void FixedUpdate () {
		if(!inMenu){
			float horiz = Input.GetAxisRaw("Horizontal" + (player1?string.Empty:"P2"));

			// Past x 36 the player cannot move right until tiger.sazia is set; past 48 the player
			// can never move right, and below -8 never left.
			if(gameObject.transform.position.x > 36 && horiz > 0 && !tiger.sazia)
				horiz = 0;
			if(gameObject.transform.position.x < -8 && horiz < 0)
				horiz = 0;
			
			if(gameObject.transform.position.x > 48 && horiz > 0)
				horiz = 0;
		
			movement.Set (horiz, 0f, 0f);
			if(anim != null){
				anim.SetBool("StaCorrendo", horiz != 0);

				if(horiz != 0) {
					// Moving right mirrors the sprite with a negative x scale.
					anim.transform.localScale = new Vector3(horiz>0?-0.5f:0.5f,0.5f,0.5f);
				}
			}

			// Normalizing keeps speed independent of axis size; in FixedUpdate Time.deltaTime is
			// the fixed step, so a 0.02 s step moves 0.12 units.
			movement = movement.normalized * speed * Time.deltaTime;

			playerRigidbody.MovePosition(transform.position + movement);
		}
	}
}
