using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : Scene
{
	static GameObject Analytics()
	{
		var analytics = Make("UnityAnalytics");
		analytics.AddComponent<AnalyticsEventHandler>();
		return analytics;
	}

	[Fact]
	public void AnalyticsTurnsMessagesIntoEventsAcrossLevelLoads()
	{
		Analytics();
		Run(0.02f);
		Application.LoadLevel(3);
		// Find succeeds after LoadLevel(3), so the analytics object outlived the level load.
		var analytics = GameObject.Find("UnityAnalytics");
		analytics.SendMessage("completeFarmRush", "01:05");
		analytics.SendMessage("completeParkCampaignBonus", 4);
		analytics.SendMessage("completeQueenCampaign", "09:30");
		analytics.SendMessage("clickPlay");
		analytics.SendMessage("buyMoreCoins");
		// Messages with a value become events with one named parameter, and buyMoreCoins becomes a
		// transaction rather than a custom event.
		Assert.Equal(new[] { "CustomEvent completeFarmRush remainingTime=01:05", "CustomEvent completeParkCampaignBonus gifts=4",
			"CustomEvent completeQueenCampaign time=09:30", "CustomEvent clickPlay", "Transaction 50000 Coins 1.99 USD" }, UnityAnalytics.sent);
	}

	[Fact]
	public void AnalyticsStartsWithItsProjectId()
	{
		Make("analytics start").AddComponent<UnityAnalyticsIntegration>();
		Run(0.02f);
		Assert.Equal("StartSDK YOUR_UNITY_ANALYTICS_PROJECT_ID", Assert.Single(UnityAnalytics.sent));
	}

	[Fact]
	public void InterstitialStopsTimeAndSoundUntilItCloses()
	{
		var handler = Make("ReignHandlerIntertistial");
		handler.AddComponent<ReignInterstitial>();
		var controller = Make("InterstitialController", handler.transform).AddComponent<IntertistialController>();
		var sounds = Make("StageSounds").AddComponent<Receiver>();
		// 2.1 s of frames is enough for the ad to be cached before it is opened.
		Run(2.1f);
		Assert.True(ReignInterstitial.adIsCached);
		controller.OpenInterstitial();
		// Opening stops time at once; 0.1 s later the ad has closed and time runs again.
		Assert.Equal(0, Time.timeScale);
		Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "raiseVolume", "muteMusicVolume", "raiseVolume" }, sounds.got);

		controller.CacheIntertistial();
		controller.OpenInterstitialPaused();
		// While timeScale is 0, Engine.Step adds nothing to Time.time, so after the paused variant
		// timed Invokes and WaitForSeconds stop coming due.
		Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetInt("NoAds", 1);
		controller.CacheIntertistial();
		controller.OpenInterstitial();
		// With NoAds set, opening leaves the cached ad in place.
		Assert.True(ReignInterstitial.adIsCached);
	}

	[Fact]
	public void FacebookButtonWaitsForARatingThenOpensThePage()
	{
		Analytics();
		var facebook = Make("facebook");
		var button = facebook.AddComponent<Button>();
		var page = facebook.AddComponent<OpenPage>();
		Run(0.02f);
		// The button starts parked at z -1500 and not interactable; openFacebook works even so,
		// and appear makes the button interactable.
		Assert.Equal((-1500f, false), (facebook.transform.localPosition.z, button.interactable));
		page.openFacebook();
		Assert.Equal("CustomEvent clickFacebook", Assert.Single(UnityAnalytics.sent));
		Assert.Contains("facebook.com", Application.openedURL);
		page.appear();
		Assert.True(button.interactable);
	}

	[Fact]
	public void RateReminderShowsFromTheThirdMapAndRates()
	{
		PlayerPrefs.SetInt("GameMode", 1);
		PlayerPrefs.SetInt("currentMap", 3);
		Analytics();
		var gifts = Make("GiftScreen").AddComponent<Receiver>();
		var reminder = Make("rate reminder");
		var rate = reminder.AddComponent<RateReminder>();
		// Game mode 1 on map 3 lets the reminder stay active when it is added.
		Assert.True(reminder.activeSelf);
		rate.b_rate();
		Assert.Equal((1, 1, false), (PlayerPrefs.GetInt("RewardRated"), PlayerPrefs.GetInt("Rated"), reminder.activeSelf));
		Assert.Equal(new[] { "callGiftRate" }, gifts.got);
		Assert.Equal("CustomEvent clickRate", Assert.Single(UnityAnalytics.sent));
		Assert.Equal("http://www.studio.example/en/", Application.openedURL);
		var again = Make("rate reminder again");
		again.AddComponent<RateReminder>();
		// Rated is now 1, so a second reminder hides itself as soon as it is added.
		Assert.False(again.activeSelf);
	}

	[Fact]
	public void PurchasesFailUnpaidAndReachTheStoreWhenPaid()
	{
		Analytics();
		var ups = Make("Ups").AddComponent<Receiver>();
		var menuStore = Make("Store Manager").AddComponent<Receiver>();
		var purchases = Make("purchases");
		purchases.AddComponent<ReignHandlerIAP>();
		Run(0.02f);
		purchases.SendMessage("Buy20Lives");
		// Without TestPays the purchase fails: Ups gets verifyLivesCallBackIAP and nothing is
		// logged.
		Assert.Equal(new[] { "verifyLivesCallBackIAP" }, ups.got);
		Assert.Empty(UnityAnalytics.sent);

		Reign.InAppPurchaseManager.MainInAppAPI.TestPays = true;
		purchases.SendMessage("Buy20Lives");
		Assert.Equal("Transaction 20 Lives 0.99 USD", Assert.Single(UnityAnalytics.sent));
		Assert.Equal(new[] { "callback20Lives" }, menuStore.got);
		Application.loadedLevel = 26;
		var levelStore = Make("BuyStoreInGame").AddComponent<Receiver>();
		purchases.SendMessage("Buy20Lives");
		// At level 26 the callback goes to BuyStoreInGame instead of the menu's Store Manager.
		Assert.Equal(new[] { "callback20Lives" }, levelStore.got);
	}

	[Fact]
	public void CreditsSlideUpOnATapAndBackOnTheNext()
	{
		MainCamera(384).transform.position = new Vector3(0, 0, -10);
		var data = Make("Data").AddComponent<Receiver>();
		var side = Make("A Side Credits");
		var area = Box("credits", default);
		area.AddComponent<TapGesture>();
		area.AddComponent<credits>();
		foreach (var y in new[] { 1000, 0 })
		{
			Touching(TouchPhase.Began);
			Run(0.02f);
			Touching(TouchPhase.Ended);
			Run(0.02f);
			// Clearing the touches keeps the ended tap from being seen again during the 1.5 s
			// slide.
			Input.touches = new Touch[0];
			Run(1.5f);
			Assert.Equal(y, side.transform.localPosition.y, 2);
		}
		// The first tap slides the side credits up to y 1000 and the second back to 0; Data is
		// told thanks only once.
		Assert.Equal(new[] { "thanks" }, data.got);
	}
}
