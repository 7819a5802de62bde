/*
 * Anchors this object 50 units above the bottom of the main camera's orthographic view, parking it
 * at z -30000 for 0.3 seconds.
 */
using UnityEngine;

public class ButtonSocialNetwork : MonoBehaviour {

	float startZ;

	void Start () {
		// Saved so Repos can restore the original depth.
		startZ = transform.localPosition.z;

		transform.localPosition = new Vector3( transform.localPosition.x, -Camera.main.orthographicSize + 50, -30000);

		Invoke ("Repos", 0.3f);
	}

	void Repos() {
		transform.localPosition = new Vector3 (transform.localPosition.x, -Camera.main.orthographicSize + 50 , startZ);
	}
}
