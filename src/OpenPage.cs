/*
 * Disables the button and pushes it 1500 units back along local z while RewardRated is unset;
 * openFacebook logs the click and opens a Facebook page.
 */
using UnityEngine;

public class OpenPage : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{

		// A missing key reads as 0, so the button starts hidden until RateReminder.b_rate stores
		// 1.
		if (PlayerPrefs.GetInt ("RewardRated") == 0) {
			gameObject.transform.localPosition+= new Vector3(0,0,-1500);
			hide();
		}
		
	}

    public void openFacebook()
    {
		GameObject.Find("UnityAnalytics").SendMessage("clickFacebook");
        Application.OpenURL("https://www.facebook.com/AlvoTra");
    }

	public void hide(){

		this.GetComponent<UnityEngine.UI.Button>().interactable=false;
	}

	public void appear(){

		this.GetComponent<UnityEngine.UI.Button>().interactable=true;
	}
}
