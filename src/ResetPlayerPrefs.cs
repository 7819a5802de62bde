/*
 * Keeps itself far above the scene except for two seconds after Appear; Click erases every saved
 * pref, including rating flags and token counts.
 */
using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Hide ();
	}

	public void Hide(){
		transform.position = new Vector3 (0, 300000, 0);

	}

	public void Appear(){
		GetComponent<RectTransform>().localPosition = new Vector3(0,170,0);
		Invoke ("Hide", 2f);
	}

	public void Click(){
		PlayerPrefs.DeleteAll ();
	}
}
