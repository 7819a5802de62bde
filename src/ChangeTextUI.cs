/*
 * Replaces this UI Text's content with textBR when the system language is Portuguese.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTextUI : MonoBehaviour {

	public string textBR;
	void Start () {
		if (Application.systemLanguage == SystemLanguage.Portuguese) {
			GetComponent<Text>().text = textBR;
		}
	}	

	void Update () {
	
	}
}
