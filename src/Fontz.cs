/*
 * At Start, gives every TextMesh in texts the shared font and color.
 */
using UnityEngine;

public class Fontz : MonoBehaviour {
	public TextMesh[] texts;
	public Font font;
	public Color color;

	// Use this for initialization
	void Start () {
		foreach(TextMesh text in texts){
			text.font = font;
			text.color = color;
		}
	}
}
