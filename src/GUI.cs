/*
 * Holds a running score and a selected slot index, and each OnGUI pass copies them into the score
 * text, the selected item's sprite and caption, and every slot sprite. SelectItem updates the
 * local index and the inventory's selection together.
 */
using UnityEngine;

public class GUI : MonoBehaviour {

	private int score = 0;
	private int selected = 0;

	public TextMesh scoreText;
	public SpriteRenderer selectedSprite;
	public SpriteRenderer[] menuItem;
	public Inventory menu;
	public TextMesh caption;

	void OnGUI() {
		//	Update score
		scoreText.text = "Score: "+score;

		//	Update selected item
		if(menu.items[selected]!=null) {
			selectedSprite.sprite =  menu.items[selected].icon;
			caption.text = menu.items[selected].caption;
		} else {
			selectedSprite.sprite = null;
			caption.text = string.Empty;
		}

		//	Update all items
		for(int i = 0; i < menuItem.Length; i++) {
			// Slot i reads menu.items[i], so items needs at least as many entries as menuItem.
			if(menu.items[i]!=null) {
				menuItem[i].sprite = menu.items[i].icon;
			} else {
				menuItem[i].sprite = null;
			}
		}
	}

	public void AddScore(int addscore) {
		score += addscore;
	}

	public int GetScore() {
		return score;
	}

	public int GetIndex() {
		return selected;
	}

	public void SelectItem(int index) {
		selected = index;
		menu.Select(index);
	}
}
