/*
 * Runs a reaction duel between two players after the timed level: a random button name is shown,
 * and whoever presses it first lowers the other player's score by one. Scores come from the level
 * scores passed in through the static setters, and the duel ends when either score falls to 1 or
 * below.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour {

	/// <summary>
	/// These are static so Timer can set them before loading this scene; SetP1Score stores score +
	/// 1, so a level score of 3 gives 4, and three lost rounds end the duel.
	/// </summary>
	private static int p1score = 0;
	private static int p2score = 0;
	private static bool end;
	private string[] keys = {"Action","Right","Left","Up","Down","Menu"};
	public TextMesh action;
	public TextMesh text1;
	public Animator text2;
	private float waiting = 0;
	public TextMesh p1text;
	public TextMesh p2text;

	public static void SetP1Score(int score){
		p1score = score + 1;
	}

	public static void SetP2Score(int score){
		p2score = score + 1;
	}

	void Update () {
		if(!end){
			// After a round is settled the prompt is empty and waiting builds up; once it reaches
			// one second a new button name is shown.
			if(waiting >= 1){
				action.text = keys[Random.Range(0,keys.Length)];
				waiting = 0;
			}
			else if(action.text == string.Empty)
				waiting += Time.deltaTime;

			if(action.text != string.Empty){ 
				bool p1 = Input.GetButtonDown(action.text);
				// Player 2's buttons use the same name with a P2 suffix. If both press in the same
				// frame, the prompt clears and neither score changes.
				bool p2 = Input.GetButtonDown(action.text + "P2");

				bool success = false;

				if(p1 && !p2){
					p2score--;
					success = true;
				}
				else if(p2 && !p1){
					p1score--;
					success = true;
				}

				else if(p1 && p2)
					success = true;

				if(success)
					action.text = string.Empty;

				// Names the player whose score has fallen to 1 or below, and ends the duel.
				if(p1score <= 1 || p2score <= 1){
					end = true;
					// P1 is checked first, so when both scores are at 1 or below, P1 is named.
					if(p1score <= 1){
						text1.text = "P1";
						text2.SetBool("fine",true);
					}
					else if(p2score <= 1){
						text1.text = "P2";
						text2.SetBool("fine",true);
					}
				}
			}
		}
	}

	void OnGUI () {
		p1text.text = "P1 "+p1score;
		p2text.text = "P2 "+p2score;
	}

}
