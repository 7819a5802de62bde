/*
 * Wraps one shared interstitial ad, created on the first Start and kept across scene loads. The
 * static adIsCached flag links the steps: cacheAdClicked requests an ad only while none is cached,
 * the Cached event sets the flag, and showAdClicked clears it before showing, so the next cache
 * call loads a fresh ad. Closing the ad or a failed show tells an "InterstitialController" object,
 * when present, to run CloseInterstitial.
 */
using UnityEngine;

public class ReignInterstitial : MonoBehaviour {


	/// <summary>
	/// Static so that only the first instance across scenes creates the ad; later instances return
	/// right after DontDestroyOnLoad.
	/// </summary>
	static bool created=false;
	
	static Reign.InterstitialAd ad;
	public static bool adIsCached;
	
	
	
	
	
	
	
	//Start Is Used For Initialization
	
	void Start ()
	{
		
		
		DontDestroyOnLoad(this.gameObject);
		if(created == true) return;
		created = true;
		
		Reign.InterstitialAdDesc adDesc = new Reign.InterstitialAdDesc();
		
		adDesc.Testing = false;
		
		adDesc.EventCallback = eventCallback;
		
		adDesc.UseClassicGUI = false;
		adDesc.GUIOverrideEnabled = false;
		adDesc.UnityUI_SortIndex = 1001;
		
		
		
		adDesc.WP8_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		adDesc.WP8_AdMob_UnitID = "YOUR_WP8_ADMOB_UNIT_ID";
		
		adDesc.iOS_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		adDesc.iOS_AdMob_UnitID = "YOUR_IOS_ADMOB_UNIT_ID";
		
		adDesc.Android_AdAPI = Reign.InterstitialAdAPIs.AdMob;
		adDesc.Android_AdMob_UnitID = "YOUR_ANDROID_ADMOB_UNIT_ID";
		adDesc.Android_Amazon_ApplicationKey = "";
		
		
		ad = Reign.InterstitialAdManager.CreateAd(adDesc, createdCallback);	
	}
	
	

	
	public static void cacheAdClicked()
	{
		if(adIsCached != false)
			return;
		
		// Until the Cached event arrives through eventCallback, the flag stays false, so repeated
		// calls request again.
		ad.Cache();	
	}
	
	
	public void showAdClicked()
	{

		if(adIsCached == false)
			return;
		
		// Cleared before Show so that a second click cannot show the same ad twice.
		adIsCached = false;
		
		ad.Show();	
		
		
	}

	
	
	
	
	//Called When The Interstitial Ad Creation Is Finished
	
	void createdCallback(bool success)
	{
		if(success == false)
		{
			
			Debug.LogError("Failed to create InterstitialAd!");
			
		}
	}
	
	
	
	
	
	
	//Called When The Interstitial Ad Gets A Specific Event
	
	static void eventCallback(Reign.InterstitialAdEvents adEvent, string eventMessage)
	{
		switch(adEvent)
		{
			
			
		case Reign.InterstitialAdEvents.Cached:
			
			adIsCached = true;
			
			break;
			
		case Reign.InterstitialAdEvents.CacheFailed:
			
			// A failed cache leaves adIsCached false, so cacheAdClicked can try again.
			Debug.LogError(eventMessage);
			
			break;
			
		case Reign.InterstitialAdEvents.Closed:
			
			if(GameObject.Find ("InterstitialController"))
			{
				GameObject.Find ("InterstitialController").SendMessage("CloseInterstitial");
			}
			
			
			break;
			
			
		case Reign.InterstitialAdEvents.ShowFailed:
			
			
			if(GameObject.Find ("InterstitialController"))
			{
				GameObject.Find ("InterstitialController").SendMessage("CloseInterstitial");
			}
			
			break;
			
			
			
		case Reign.InterstitialAdEvents.Showing:
			
			
			
			
			break;
			
		}
	}	
	
	
}
