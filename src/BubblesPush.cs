/*
 * Moves the assigned bubbles transform to z -50 whenever something enters this object's trigger.
 */
using UnityEngine;

public class BubblesPush : MonoBehaviour {

	public Transform bubbles;

	void Start () {
	}
	
	void Update () {
	}

	void getControllerPowers(Transform o) {
		bubbles =  o;
	}

	void OnTriggerEnter() {
		bubbles.position = new Vector3 (bubbles.position.x, bubbles.position.y, -50);
	}
}
