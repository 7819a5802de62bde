/*
 * Toggles a credits panel on each recognized tap. The first tap slides "A Side Credits" up to
 * local y 1000 with a spring ease and sends thanks to Data, and the next tap slides it back to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TouchScript.Gestures;

public class credits : MonoBehaviour {

	/// <summary>
	/// Static, so all credits instances share one open state, and each Start resets it to closed.
	/// </summary>
	public static bool moved;
	// Use this for initialization
	void Start () {
		moved = false;
		GetComponent<TapGesture>().StateChanged+=HandleStateChanged;
	}


	void HandleStateChanged (object sender, TouchScript.Events.GestureStateChangeEventArgs e)
	{
		// A tap passes through several states; only its recognition toggles the credits.
		if (e.State != Gesture.GestureState.Recognized) return;
		Debug.Log ("moved is " + moved + " " + gameObject.name);
		if (!moved) {
						moved = true;
						GameObject.Find ("Data").SendMessage ("thanks");
						iTween.MoveTo (GameObject.Find ("A Side Credits"), iTween.Hash ("y", 1000, "easeType", "spring", "islocal", true));
				} else {
						moved = false;
						iTween.MoveTo (GameObject.Find ("A Side Credits"), iTween.Hash ("y", 0, "easeType", "spring", "islocal", true));
				}
	}
}
