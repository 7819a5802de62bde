/*
 * Pauses the game and its audio while a cached interstitial ad is shown, and restores them on
 * close. ReignInterstitial's static adIsCached gates showing, and CacheIntertistial asks for a
 * cache only when none exists. isPaused records whether the ad was opened through
 * OpenInterstitialPaused, so CloseInterstitial resets Time.timeScale to 1 only when it was not.
 * Audio messages go to a StageSounds object if one exists, otherwise to Sound Manager.
 */
using UnityEngine;

public class IntertistialController : MonoBehaviour {
	
	public ReignInterstitial ReignInter;

	public bool isPaused;

	void Awake(){
		ReignInter = GameObject.Find ("ReignHandlerIntertistial").GetComponent<ReignInterstitial>();
		// Keeps the whole parent object, and so this component, alive across scene loads;
		// transform.parent must exist.
		DontDestroyOnLoad(transform.parent.gameObject);
	}

	void Start () {
		// isPaused starts false, so this sets timeScale to 1 and restores audio before the first
		// ad.
		CloseInterstitial();
		Invoke ("CacheIntertistial", 2f);
	}

	public void CloseInterstitial(){
		if(!isPaused){
			Time.timeScale = 1;
		}

		if (GameObject.Find("StageSounds")) {
			GameObject.Find("StageSounds").SendMessage ("raiseVolume", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("StageSounds").SendMessage ("enableEffects", SendMessageOptions.DontRequireReceiver);
		}else if(GameObject.Find("Sound Manager") && PlayerPrefs.GetInt("GameMode") != 4){
			GameObject.Find ("Sound Manager").SendMessage ("playSong", SendMessageOptions.DontRequireReceiver);
		}


	}

	public void OpenInterstitial(){
		if(PlayerPrefs.GetInt("NoAds")==0){
			if(ReignInterstitial.adIsCached){
				ReignInter.showAdClicked();
				isPaused = false;
				Time.timeScale = 0;

				if (GameObject.Find("StageSounds")) {
					GameObject.Find("StageSounds").SendMessage ("muteMusicVolume", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("StageSounds").SendMessage ("disableEffects", SendMessageOptions.DontRequireReceiver);
				}else if(GameObject.Find("Sound Manager")){
					GameObject.Find ("Sound Manager").SendMessage ("stopSong", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void OpenInterstitialPaused(){
		if(PlayerPrefs.GetInt("NoAds")==0){
			if(ReignInterstitial.adIsCached){
				ReignInter.showAdClicked();
				Time.timeScale = 0;
				// With isPaused true, the next CloseInterstitial leaves time frozen at 0.
				isPaused = true;
				
				if (GameObject.Find("StageSounds")) {
					GameObject.Find("StageSounds").SendMessage ("muteMusicVolume", SendMessageOptions.DontRequireReceiver);
					GameObject.Find("StageSounds").SendMessage ("disableEffects", SendMessageOptions.DontRequireReceiver);
				}else if(GameObject.Find("Sound Manager")){
					GameObject.Find ("Sound Manager").SendMessage ("stopSong", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void CacheIntertistial(){
		if(!ReignInterstitial.adIsCached){
			ReignInterstitial.cacheAdClicked();
		}
	}
}
