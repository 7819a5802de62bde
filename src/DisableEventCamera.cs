/*
 * At start, turns off GUI layout and sets every active camera's event mask to -10.
 */
using UnityEngine;

public class DisableEventCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		useGUILayout = false;

		Camera[] camerasInGOs = FindObjectsOfType(typeof(Camera)) as Camera[];

		foreach( Camera c in camerasInGOs )
		{
			c.eventMask = -10;
		}
	}
}
