/*
 * At Awake, decides from the saved rating flags, game mode and map progress whether the rate
 * prompt stays visible, and handles its three buttons. Rate sets Rated and RewardRated, triggers a
 * gift and opens the store review page; later sets RateReminder; no sets Rated. Every button logs
 * the choice and hides the prompt, and either flag keeps it hidden in later sessions.
 */
using UnityEngine;

public class RateReminder : MonoBehaviour {


	void Awake(){
		
		int rated = PlayerPrefs.GetInt("Rated");
		int RateReminder = PlayerPrefs.GetInt("RateReminder");
		int firstTime = PlayerPrefs.GetInt("FirstSession");
		int currentMap =  PlayerPrefs.GetInt("currentMap");

		if(rated == 1 || PlayerPrefs.GetInt("RateReminder") == 1)
		{
			this.gameObject.SetActive(false);
		}

		// The prompt stays only when FirstSession is 0, no choice is saved, currentMap is not 99,
		// and the map is at least 3 in mode 1 or at least 4 in mode 2. For example, mode 2 on map
		// 3 hides it and map 4 shows it. When FirstSession is nonzero, only the check above can
		// hide it.
		if(firstTime==0 && (((currentMap >= 3 && PlayerPrefs.GetInt ("GameMode")==1) || (PlayerPrefs.GetInt ("GameMode")==2 && currentMap>= 4)) && (currentMap != 99 && rated==0 && RateReminder==0))){
		}
		else if(firstTime==0){
			
			this.gameObject.SetActive(false);
		}
		else if(rated==1 || RateReminder==1){
			
			if(firstTime==0){
				
				this.gameObject.SetActive(false);
			}
		}

	}

	public void b_rate(){
		
		// RewardRated is the flag that OpenPage reads at Start to decide whether its button is
		// usable.
		PlayerPrefs.SetInt("RewardRated",1);
		PlayerPrefs.SetInt("Rated",1);
		// Expects objects named GiftScreen and UnityAnalytics to be in the loaded scene.
		GameObject.Find("GiftScreen").SendMessage("callGiftRate");
		GameObject.Find("UnityAnalytics").SendMessage("clickRate");
		rate ();
		gameObject.SetActive(false);
	}

	public void b_later(){
		
		PlayerPrefs.SetInt("RateReminder",1);
		GameObject.Find("UnityAnalytics").SendMessage("clickRateLater");
		gameObject.SetActive(false);
	}
	public void b_no(){
		
		PlayerPrefs.SetInt("Rated",1);
		GameObject.Find("UnityAnalytics").SendMessage("clickRateNo");
		gameObject.SetActive(false);
	}

	void rate(){

		// Holds the store listing for each platform; on Android the review page opens in Google
		// Play for the given bundle.
		Reign.MarketingDesc mrkDesc = new Reign.MarketingDesc();
		mrkDesc.Editor_URL = "http://www.studio.example/en/";
		mrkDesc.Win8_PackageFamilyName = "";
		mrkDesc.WP8_AppID = "";
		mrkDesc.iOS_AppID = "YOUR_IOS_APP_ID";
		mrkDesc.Android_MarketingStore = Reign.MarketingStores.GooglePlay;
		mrkDesc.Android_GooglePlay_BundleID = "com.alvotra.lunatarescue";
		Reign.MarketingManager.OpenStoreForReview(mrkDesc);
		
	}
}
