/*
 * Counts the round down: redBar's x scale shrinks from 1 to 0 (gameTime 60 with 15 s elapsed gives
 * 0.75), then both GUI scores go to MiniGame and scene 1 loads.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	public GUI gui1;
	public GUI gui2;
	public int gameTime;
	private float elapsed;
	public Transform redBar;
	
	void Start(){
	}
	
	void Update () {
		if(elapsed < gameTime){
			elapsed += Time.deltaTime;
			redBar.localScale = new Vector3((gameTime - elapsed) / gameTime, 1,1);
		}
		else {
			MiniGame.SetP1Score(gui1.GetScore());
			MiniGame.SetP2Score(gui2.GetScore());
			Application.LoadLevel(1);
		}
	}
}
