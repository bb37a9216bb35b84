/*
 * Each frame, moves the camera along x with follow, clamped to 0..40.2, so follow at x 45 puts the
 * camera at 40.2.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public GameObject follow;

	void Update () {
		Debug.Log("Pos: " + (follow.transform.position.x));
		transform.position = new Vector3 ( Mathf.Max(0,Mathf.Min(40.2f,follow.transform.position.x)), transform.position.y,transform.position.z);
	}
}
