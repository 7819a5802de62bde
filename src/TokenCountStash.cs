/*
 * At start, writes the saved TotalTokens count (0 if unset) to this object's TextMesh and to its
 * first child's TextMesh.
 */
using UnityEngine;

public class TokenCountStash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Refresh ();
	}

	private void Refresh(){
		GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("TotalTokens").ToString();
		transform.GetChild (0).GetComponent<TextMesh> ().text = PlayerPrefs.GetInt ("TotalTokens").ToString();
	}
}
