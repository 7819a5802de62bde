// Stand-in for the Reign plug-in's ads, in-app purchases and store pages, not the plug-in and no service:
// no ad network, store or billing is reached. Ads are always there to cache and show; the store answers
// unpaid, unless a test itself sets TestPays on it; a store page opens its Editor_URL.
using System;
using UnityEngine;

namespace Reign
{
	public enum InterstitialAdAPIs { AdMob }
	public enum InterstitialAdEvents { Cached, CacheFailed, Closed, ShowFailed, Showing }

	public class InterstitialAdDesc
	{
		public bool Testing, UseClassicGUI, GUIOverrideEnabled;
		public Action<InterstitialAdEvents, string> EventCallback;
		public int UnityUI_SortIndex;
		public InterstitialAdAPIs WP8_AdAPI, iOS_AdAPI, Android_AdAPI;
		public string WP8_AdMob_UnitID, iOS_AdMob_UnitID, Android_AdMob_UnitID, Android_Amazon_ApplicationKey;
	}

	public class InterstitialAd
	{
		internal InterstitialAdDesc desc;

		public void Cache() => desc.EventCallback(InterstitialAdEvents.Cached, "cached");

		// The player shuts the ad on a later frame, never inside Show.
		public void Show()
		{
			desc.EventCallback(InterstitialAdEvents.Showing, "showing");
			new GameObject("~InterstitialAd").AddComponent<AdViewer>().ad = this;
		}
	}

	class AdViewer : MonoBehaviour
	{
		internal InterstitialAd ad;

		void Update()
		{
			Destroy(gameObject);
			ad.desc.EventCallback(InterstitialAdEvents.Closed, "closed");
		}
	}

	public static class InterstitialAdManager
	{
		public static InterstitialAd CreateAd(InterstitialAdDesc desc, Action<bool> createdCallback)
		{
			var ad = new InterstitialAd { desc = desc };
			createdCallback(true);
			return ad;
		}
	}

	public enum InAppPurchaseTypes { Item, Consumable }
	public enum InAppPurchaseAPIs { AppleStore, GooglePlay, MicrosoftStore }

	public class InAppPurchaseID
	{
		public string ID, CurrencySymbol;
		public decimal Price;
		public InAppPurchaseTypes Type;
		public InAppPurchaseID(string id, decimal price, string currencySymbol, InAppPurchaseTypes type) { ID = id; Price = price; CurrencySymbol = currencySymbol; Type = type; }
	}

	public class InAppPurchaseDesc
	{
		public bool Testing, ClearNativeCache;
		public InAppPurchaseID[] Editor_InAppIDs, iOS_AppleStore_InAppIDs, Android_GooglePlay_InAppIDs, WP8_MicrosoftStore_InAppIDs;
		public InAppPurchaseAPIs iOS_InAppPurchaseAPI, Android_InAppPurchaseAPI, WP8_InAppPurchaseAPI;
		public string iOS_AppleStore_SharedSecretKey, Android_GooglePlay_Base64Key;
	}

	public class InAppPurchaseAPI
	{
		readonly InAppPurchaseID[] ids;
		// Only a test's own call sets this: the store then takes payment for the products it sells.
		public bool TestPays;

		internal InAppPurchaseAPI(InAppPurchaseID[] ids) { this.ids = ids; }

		// No purchase was ever interrupted here.
		public void AwardInterruptedPurchases(Action<string, bool> callback) { }

		public int GetAppIndexForAppID(string inAppID) => Array.FindIndex(ids, id => id.ID == inAppID);

		public void Buy(string inAppID, Action<string, string, bool> callback)
		{
			bool paid = TestPays && GetAppIndexForAppID(inAppID) != -1;
			Debug.Log("Store: " + inAppID + (paid ? " paid" : " not paid"));
			callback(inAppID, paid ? "receipt " + inAppID : null, paid);
		}

		// Nothing was bought before, so nothing is restored.
		public void Restore(Action<string, bool> callback) => Debug.Log("Store: nothing to restore");
	}

	public static class InAppPurchaseManager
	{
		public static InAppPurchaseAPI MainInAppAPI;

		public static void Init(InAppPurchaseDesc desc, Action<bool> createdCallback)
		{
			MainInAppAPI = new InAppPurchaseAPI(desc.Editor_InAppIDs);
			createdCallback(true);
		}
	}

	public enum MarketingStores { GooglePlay }

	public class MarketingDesc
	{
		public string Editor_URL, Win8_PackageFamilyName, WP8_AppID, iOS_AppID, Android_GooglePlay_BundleID;
		public MarketingStores Android_MarketingStore;
	}

	public static class MarketingManager
	{
		public static void OpenStoreForReview(MarketingDesc desc) => Application.OpenURL(desc.Editor_URL);
	}
}
