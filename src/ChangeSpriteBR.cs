/*
 * Swaps this UI Image's sprite for textureBR when the system language is Portuguese.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSpriteBR : MonoBehaviour {

	public Sprite textureBR;

	void Start () {

		if (Application.systemLanguage == SystemLanguage.Portuguese) {
			GetComponent<Image>().sprite = textureBR;
		}
	}	

	void Update () {
	
	}
}
