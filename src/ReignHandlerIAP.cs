/*
 * Registers five in-app products with the Reign purchase manager at start, and keeps the object
 * alive across scene loads. Each Buy method starts a purchase whose result arrives in
 * buyAppCallback. On success it logs the product to the analytics object, then forwards a callback
 * message to the menu's "Store Manager" or to the in-game "BuyStoreInGame" object, chosen by the
 * loaded scene index. A failed purchase is reported to an "Ups" object when one exists.
 */
using System;
using UnityEngine;

public class ReignHandlerIAP : MonoBehaviour
{


	/// <summary>
	/// The product ID fields stay null until Start runs; buyAppCallback compares against the same
	/// literals, so any change must be made in both places.
	/// </summary>
	string coins2xid;
	string lives20id;
	string fullpackid;
	string coins50000id;
	string coins5000id;

	bool created = false;

	// Use this for initialization
	void Start()
	{		


		DontDestroyOnLoad(this.gameObject);
		if(created == true) return;
		created = true;

		coins2xid = "com.alvotra.lunatarescue.combo1";
		lives20id = "com.alvotra.lunatarescue.20lives";
		fullpackid = "com.alvotra.lunatarescue.combo2";
		coins50000id = "com.alvotra.lunatarescue.50000coins";
		coins5000id = "com.alvotra.lunatarescue.5000coins";

		// Combo packs are registered as Item and the coin and life packs as Consumable, all priced
		// in dollars; one array serves the editor, Apple, Google Play and Microsoft store
		// backends.
		Reign.InAppPurchaseID[] inAppIDs = new Reign.InAppPurchaseID[5];

		inAppIDs[0] = new Reign.InAppPurchaseID(coins2xid, 0.99M, "$", Reign.InAppPurchaseTypes.Item);
		inAppIDs[1] = new Reign.InAppPurchaseID(lives20id, 0.99M, "$", Reign.InAppPurchaseTypes.Consumable);
		inAppIDs[2] = new Reign.InAppPurchaseID(fullpackid, 1.99M, "$", Reign.InAppPurchaseTypes.Item);
		inAppIDs[3] = new Reign.InAppPurchaseID(coins50000id, 1.99M, "$", Reign.InAppPurchaseTypes.Consumable);
		inAppIDs[4] = new Reign.InAppPurchaseID(coins5000id, 0.99M, "$", Reign.InAppPurchaseTypes.Consumable);
		
		
		
		Reign.InAppPurchaseDesc inAppDesc = new Reign.InAppPurchaseDesc();
		
		inAppDesc.Testing = false;
		inAppDesc.ClearNativeCache = false;
		
		inAppDesc.Editor_InAppIDs = inAppIDs;
		
		inAppDesc.iOS_InAppPurchaseAPI = Reign.InAppPurchaseAPIs.AppleStore;
		inAppDesc.iOS_AppleStore_InAppIDs = inAppIDs;
		inAppDesc.iOS_AppleStore_SharedSecretKey = "YOUR_APPLE_SHARED_SECRET";
		
		inAppDesc.Android_InAppPurchaseAPI = Reign.InAppPurchaseAPIs.GooglePlay;
		inAppDesc.Android_GooglePlay_InAppIDs = inAppIDs;
		inAppDesc.Android_GooglePlay_Base64Key = "YOUR_GOOGLE_PLAY_BASE64_KEY";
		
		inAppDesc.WP8_InAppPurchaseAPI = Reign.InAppPurchaseAPIs.MicrosoftStore;
		inAppDesc.WP8_MicrosoftStore_InAppIDs = inAppIDs;
		
		
		// Setup finishes asynchronously, and createdCallback runs once the manager reports back.
		Reign.InAppPurchaseManager.Init(inAppDesc, createdCallback);
		
		
	}
	
	
	//////////// INITIALIZATION COMPLETE
	
	public void createdCallback(bool succeeded)
	{
		// Runs whatever succeeded reports, asking the store to replay purchases that were
		// interrupted before they completed.
		Reign.InAppPurchaseManager.MainInAppAPI.AwardInterruptedPurchases(awardInterruptedPurchases);
	}
	
	void awardInterruptedPurchases(string inAppID, bool succeeded)
	{
		int index = Reign.InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);		
	}

	
	void Buy20Lives(){
		// Valid only after Start has filled the IDs and Init has been called; the result comes
		// back in buyAppCallback.
		Reign.InAppPurchaseManager.MainInAppAPI.Buy(lives20id, buyAppCallback);
	}
	
	void Buy2xCoins(){
		Reign.InAppPurchaseManager.MainInAppAPI.Buy(coins2xid, buyAppCallback);
	}
	
	void BuyFullPack(){
		Reign.InAppPurchaseManager.MainInAppAPI.Buy(fullpackid, buyAppCallback);
	}
	
	void Buy5000Coins(){
		Reign.InAppPurchaseManager.MainInAppAPI.Buy(coins5000id, buyAppCallback);
	}
	
	void Buy50000Coins(){
		Reign.InAppPurchaseManager.MainInAppAPI.Buy(coins50000id, buyAppCallback);
	}
	
	void buyAppCallback(string inAppID, string receipt,  bool succeeded)
	{		
		if (succeeded)
		{	
			// Chooses the analytics event name for each product; an ID not listed here skips
			// logging but is still routed below.
			switch(inAppID){
			case "com.alvotra.lunatarescue.5000coins":
				GameObject.Find("UnityAnalytics").SendMessage("buyCoins");
				break;
			case "com.alvotra.lunatarescue.50000coins":
				GameObject.Find("UnityAnalytics").SendMessage("buyMoreCoins");
				break;
			case "com.alvotra.lunatarescue.20lives":
				GameObject.Find("UnityAnalytics").SendMessage("buyLives");
				break;
			case "com.alvotra.lunatarescue.combo1":
				GameObject.Find("UnityAnalytics").SendMessage("buyPack1");
				break;
			case "com.alvotra.lunatarescue.combo2":
				GameObject.Find("UnityAnalytics").SendMessage("buyPack2");
				break;
			}

			if(inMenu()){
				MenuCallBack(inAppID);
			}else{
				GameCallBack(inAppID);
			}
		} else {
			// On failure, the Ups object, if present, is told to recheck lives;
			// DontRequireReceiver allows it to lack that method.
			GameObject go = GameObject.Find("Ups");


			if(go != null){
				go.SendMessage("verifyLivesCallBackIAP", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Scene indices 1 to 10 and 26 count as gameplay, and any other index, including 0, counts as
	/// menu. Example: index 26 routes to GameCallBack and index 11 to MenuCallBack.
	/// </summary>
	bool inMenu(){
		if(Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			return false;
		}else if(Application.loadedLevel == 3 || Application.loadedLevel == 4) {
			return false;
		}else if(Application.loadedLevel == 5 || Application.loadedLevel == 6) {
			return false;
		}else if(Application.loadedLevel == 7 || Application.loadedLevel == 8) {
			return false;
		}else if(Application.loadedLevel == 9 || Application.loadedLevel == 26 || Application.loadedLevel == 10) {
			return false;
		}else{
			return true;
		}
	}
	

	/// <summary>
	/// Each product maps to its own Store Manager message, and an ID matches at most one branch; a
	/// Store Manager object must exist in menu scenes.
	/// </summary>
	void MenuCallBack(string app){
		

			if(app.Equals(lives20id)){
				
				GameObject.Find("Store Manager").SendMessage("callback20Lives");
				
			}
			if(app.Equals(fullpackid)){
				
				GameObject.Find("Store Manager").SendMessage("callbackFullPack");
				
			}
			if(app.Equals(coins2xid)){
				
				GameObject.Find("Store Manager").SendMessage("callback2xCoins");
				
			}
			if(app.Equals(coins50000id)){
				
				GameObject.Find("Store Manager").SendMessage("callback50000Coins");
			}
			if(app.Equals(coins5000id)){
				
				GameObject.Find("Store Manager").SendMessage("callback5000Coins");
				
			}
	}




	


	/// <summary>
	/// Sends the same message names as MenuCallBack, but to BuyStoreInGame, which must exist in
	/// gameplay scenes.
	/// </summary>
	void GameCallBack(string app){



		if(app.Equals(lives20id)){
						
			GameObject.Find("BuyStoreInGame").SendMessage("callback20Lives");

		}
		if(app.Equals(fullpackid)){
						
			GameObject.Find("BuyStoreInGame").SendMessage("callbackFullPack");

		}
		if(app.Equals(coins2xid)){
						
			GameObject.Find("BuyStoreInGame").SendMessage("callback2xCoins");
	
		}
		if(app.Equals(coins50000id)){
						
			GameObject.Find("BuyStoreInGame").SendMessage("callback50000Coins");
		}
		if(app.Equals(coins5000id)){
						
			GameObject.Find("BuyStoreInGame").SendMessage("callback5000Coins");

		}


	}
	
	
	
	
	void restoreClicked()
	{
		// Results arrive per product in restoreAppsCallback.
		Reign.InAppPurchaseManager.MainInAppAPI.Restore(restoreAppsCallback);
	}


	void restoreAppsCallback(string inAppID, bool succeeded)
	{
		int index = Reign.InAppPurchaseManager.MainInAppAPI.GetAppIndexForAppID(inAppID);
		
		if(index != -1)
		{

		}
	}
}
