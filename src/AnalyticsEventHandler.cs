/*
 * Records player actions as Unity Analytics events. Each private method sends one custom event
 * named after the method, carrying either no data or one parameter; the purchase methods instead
 * send a priced transaction. Start marks the component to survive scene loads, so one instance can
 * keep reporting across menus and levels. No method reads or writes shared state, so the methods
 * can be called in any order and any number of times. Because every method is private, other
 * classes cannot call them directly and can only reach them by name, for example through Unity's
 * message sending.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class AnalyticsEventHandler : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// Passing the component makes Unity keep its whole GameObject alive when a new scene
		// loads. Nothing here checks for an existing handler, so any scene that creates another
		// one adds a second persistent copy.
		DontDestroyOnLoad (this);
	}
	
	void Update ()
	{
	
	}
	
	#region campaign
	/// <summary>
	/// Campaign completion events carry the time as a string under the key "time". The string is
	/// sent unchanged, so its format is whatever the caller passes in. The six methods differ only
	/// in the event name.
	/// </summary>
	void completeUmbrellaCampaign (string time) {
		string eventName = "completeUmbrellaCampaign";
		// A fresh dictionary is built on every call, so one event's parameters cannot carry into
		// the next. The key "time" matches the one used by the hardcore and easy events, while
		// rush and nightmare use "remainingTime".
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		// The return value of CustomEvent is ignored, so this method gives the caller no sign of
		// whether the event was accepted.
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmCampaign (string time) {
		string eventName = "completeFarmCampaign";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkCampaign (string time) {
		string eventName = "completeParkCampaign";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideCampaign (string time) {
		string eventName = "completeRiversideCampaign";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeWastelandsCampaign (string time) {
		string eventName = "completeWastelandsCampaign";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeQueenCampaign (string time) {
		string eventName = "completeQueenCampaign";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region campaignBonus
	/// <summary>
	/// Bonus events report a gift count as an int under "gifts" instead of a time. Only four areas
	/// have a bonus method: Umbrella, Farm, Park and Riverside.
	/// </summary>
	void completeUmbrellaCampaignBonus (int gifts) {
		string eventName = "completeUmbrellaCampaignBonus";
		var sampleParameters = new Dictionary<string, object> {
			{"gifts", gifts}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmCampaignBonus (int gifts) {
		string eventName = "completeFarmCampaignBonus";
		var sampleParameters = new Dictionary<string, object> {
			{"gifts", gifts}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkCampaignBonus (int gifts) {
		string eventName = "completeParkCampaignBonus";
		var sampleParameters = new Dictionary<string, object> {
			{"gifts", gifts}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideCampaignBonus (int gifts) {
		string eventName = "completeRiversideCampaignBonus";
		var sampleParameters = new Dictionary<string, object> {
			{"gifts", gifts}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region rush
	/// <summary>
	/// Rush events send the string under the key "remainingTime" rather than "time", even though
	/// the parameter is named time. Anything reading these events must look up that key; the value
	/// itself is passed through untouched.
	/// </summary>
	void completeUmbrellaRush (string time) {
		string eventName = "completeUmbrellaRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmRush (string time) {
		string eventName = "completeFarmRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkRush (string time) {
		string eventName = "completeParkRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideRush (string time) {
		string eventName = "completeRiversideRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeWastelandsRush (string time) {
		string eventName = "completeWastelandsRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeQueenRush (string time) {
		string eventName = "completeQueenRush";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region nightmare
	/// <summary>
	/// Nightmare events use the same "remainingTime" key as rush, with one method for each of the
	/// six areas.
	/// </summary>
	void completeUmbrellaNightmare (string time) {
		string eventName = "completeUmbrellaNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmNightmare (string time) {
		string eventName = "completeFarmNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkNightmare (string time) {
		string eventName = "completeParkNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideNightmare (string time) {
		string eventName = "completeRiversideNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeWastelandsNightmare (string time) {
		string eventName = "completeWastelandsNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeQueenNightmare (string time) {
		string eventName = "completeQueenNightmare";
		var sampleParameters = new Dictionary<string, object> {
			{"remainingTime", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region hardcore
	/// <summary>
	/// Hardcore events go back to the "time" key and cover five areas; this region has no Queen
	/// method.
	/// </summary>
	void completeUmbrellaHardcore (string time) {
		string eventName = "completeUmbrellaHardcore";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmHardcore (string time) {
		string eventName = "completeFarmHardcore";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkHardcore (string time) {
		string eventName = "completeParkHardcore";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideHardcore (string time) {
		string eventName = "completeRiversideHardcore";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeWastelandsHardcore (string time) {
		string eventName = "completeWastelandsHardcore";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region easy
	/// <summary>
	/// Easy events follow the hardcore pattern exactly: the "time" key, five areas, and a string
	/// value sent as given.
	/// </summary>
	void completeUmbrellaEasy (string time) {
		string eventName = "completeUmbrellaEasy";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeFarmEasy (string time) {
		string eventName = "completeFarmEasy";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeParkEasy (string time) {
		string eventName = "completeParkEasy";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeRiversideEasy (string time) {
		string eventName = "completeRiversideEasy";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	
	void completeWastelandsEasy (string time) {
		string eventName = "completeWastelandsEasy";
		var sampleParameters = new Dictionary<string, object> {
			{"time", time}
		};
		UnityAnalytics.CustomEvent(eventName, sampleParameters);
	}
	#endregion
	
	#region home
	/// <summary>
	/// From here on, menu-click events pass only a name, using the CustomEvent overload without
	/// parameters. They record that something happened and nothing about it.
	/// </summary>
	void clickPlay () {
		UnityAnalytics.CustomEvent ("clickPlay");
	}
	
	void clickInsignias () {
		UnityAnalytics.CustomEvent ("clickInsignias");
	}
	
	void clickCredits () {
		UnityAnalytics.CustomEvent ("clickCredits");
	}
	
	void clickScores () {
		UnityAnalytics.CustomEvent ("clickScores");
	}
	
	void clickWannaRate () {
		UnityAnalytics.CustomEvent ("clickWannaRate");
	}
	
	void clickOptions () {
		UnityAnalytics.CustomEvent ("clickOptions");
	}
	
	void clickRemoveAdsMenu () {
		UnityAnalytics.CustomEvent ("clickRemoveAdsMenu");
	}
	#endregion
	
	#region game
	/// <summary>
	/// The campaign choice is split by difficulty into clickEasyCampaign and clickNormalCampaign,
	/// while rush, nightmare and hardcore each have a single event.
	/// </summary>
	void clickEasyCampaign () {
		UnityAnalytics.CustomEvent ("clickEasyCampaign");
	}

	void clickNormalCampaign () {
		UnityAnalytics.CustomEvent ("clickNormalCampaign");
	}
	
	void clickRush () {
		UnityAnalytics.CustomEvent ("clickRush");
	}
	
	void clickNightmare () {
		UnityAnalytics.CustomEvent ("clickNightmare");
	}
	
	void clickHardcore () {
		UnityAnalytics.CustomEvent ("clickHardcore");
	}
	
	#endregion
	
	#region credits
	/// <summary>
	/// clickFacebook, clickTwitter and clickWebsite are separate events, so each link is counted on
	/// its own; none of them records where the link led.
	/// </summary>
	void clickFacebook () {
		UnityAnalytics.CustomEvent ("clickFacebook");
	}
	
	void clickTwitter () {
		UnityAnalytics.CustomEvent ("clickTwitter");
	}
	
	void clickWebsite () {
		UnityAnalytics.CustomEvent ("clickWebsite");
	}
	
	void clickRestart () {
		UnityAnalytics.CustomEvent ("clickRestart");
	}
	#endregion
	
	#region store
	/// <summary>
	/// clickRemoveAdsStore below parallels clickRemoveAdsMenu in the home region, so the same
	/// action is logged under a different name depending on the screen it came from.
	/// </summary>
	void clickStore () {
		UnityAnalytics.CustomEvent ("clickStore");
	}
	
	void clickRoleta () {
		UnityAnalytics.CustomEvent ("clickRoleta");
	}
	
	void clickRollWheel () {
		UnityAnalytics.CustomEvent ("clickRollWheel");
	}

	/// <summary>
	/// clickRate, clickRateLater and clickRateNo each record one answer to a rating choice. They
	/// are distinct events from clickWannaRate in the home region.
	/// </summary>
	void clickRate () {
		UnityAnalytics.CustomEvent ("clickRate");
	}
	
	void clickRateLater () {
		UnityAnalytics.CustomEvent ("clickRateLater");
	}
	
	void clickRateNo () {
		UnityAnalytics.CustomEvent ("clickRateNo");
	}
	
	/// <summary>
	/// Item purchases here are plain custom events with no price or quantity, unlike the purchases
	/// region further down, which sends transactions.
	/// </summary>
	void buyFly () {
		UnityAnalytics.CustomEvent ("buyFly");
	}
	
	void buyStun () {
		UnityAnalytics.CustomEvent ("buyStun");
	}
	
	void buyBubbleBlast () {
		UnityAnalytics.CustomEvent ("buyBubbleBlast");
	}
	
	void buyBubbleShield () {
		UnityAnalytics.CustomEvent ("buyBubbleShield");
	}
	
	void buyTeleport () {
		UnityAnalytics.CustomEvent ("buyTeleport");
	}
	
	void buyNinja () {
		UnityAnalytics.CustomEvent ("buyNinja");
	}
	
	void buyExtraAmmo () {
		UnityAnalytics.CustomEvent ("buyExtraAmmo");
	}
	
	void buyGuarana () {
		UnityAnalytics.CustomEvent ("buyGuarana");
	}
	
	void buyFullFly () {
		UnityAnalytics.CustomEvent ("buyFullFly");
	}
	
	void buyPermanentSlot () {
		UnityAnalytics.CustomEvent ("buyPermanentSlot");
	}
	
	void clickRemoveAdsStore () {
		UnityAnalytics.CustomEvent ("clickRemoveAdsStore");
	}
	#endregion
	
	#region insignia
	/// <summary>
	/// Insignia events carry no data, and each call sends one event. If a caller reports the same
	/// insignia more than once, the service receives it that many times.
	/// </summary>
	void insigniaEasyVictory () {
		UnityAnalytics.CustomEvent ("insigniaEasyVictory");
	}
	
	void insigniaAce () {
		UnityAnalytics.CustomEvent ("insigniaAce");
	}
	
	void insigniaAllInOne () {
		UnityAnalytics.CustomEvent ("insigniaAllInOne");
	}
	
	void insigniaAllMine () {
		UnityAnalytics.CustomEvent ("insigniaAllMine");
	}
	
	void insigniaBubbleCoil () {
		UnityAnalytics.CustomEvent ("insigniaBubbleCoil");
	}
	
	void insigniaFastDelivery () {
		UnityAnalytics.CustomEvent ("insigniaFastDelivery");
	}
	
	void insigniaFullPower () {
		UnityAnalytics.CustomEvent ("insigniaFullPower");
	}
	
	void insigniaHunterHunted () {
		UnityAnalytics.CustomEvent ("insigniaHunterHunted");
	}
	
	void insigniaGetOut () {
		UnityAnalytics.CustomEvent ("insigniaGetOut");
	}
	
	void insigniaHero () {
		UnityAnalytics.CustomEvent ("insigniaHero");
	}
	
	void insigniaOnTarget () {
		UnityAnalytics.CustomEvent ("insigniaOnTarget");
	}
	
	void insigniaILikeBonus () {
		UnityAnalytics.CustomEvent ("insigniaILikeBonus");
	}
	
	void insigniaILikeGifts () {
		UnityAnalytics.CustomEvent ("insigniaILikeGifts");
	}
	
	void insigniaILoveGifts () {
		UnityAnalytics.CustomEvent ("insigniaILoveGifts");
	}
	
	void insigniaIronBug () {
		UnityAnalytics.CustomEvent ("insigniaIronBug");
	}
	
	void insigniaDodgeMaster () {
		UnityAnalytics.CustomEvent ("insigniaDodgeMaster");
	}
	
	void insigniaNightmare () {
		UnityAnalytics.CustomEvent ("insigniaNightmare");
	}
	
	void insigniaNinja () {
		UnityAnalytics.CustomEvent ("insigniaNinja");
	}
	
	void insigniaQueenslayer () {
		UnityAnalytics.CustomEvent ("insigniaQueenslayer");
	}
	
	void insigniaReadyForDinner () {
		UnityAnalytics.CustomEvent ("insigniaReadyForDinner");
	}
	
	void insigniaSavings () {
		UnityAnalytics.CustomEvent ("insigniaSavings");
	}
	
	void insigniaSniper () {
		UnityAnalytics.CustomEvent ("insigniaSniper");
	}
	
	void insigniaStriker () {
		UnityAnalytics.CustomEvent ("insigniaStriker");
	}
	
	void insigniaSuperHero () {
		UnityAnalytics.CustomEvent ("insigniaSuperHero");
	}
	
	void insigniaUnder2 () {
		UnityAnalytics.CustomEvent ("insigniaUnder2");
	}
	
	void insigniaRush () {
		UnityAnalytics.CustomEvent ("insigniaRush");
	}
	
	void insigniaTicTac () {
		UnityAnalytics.CustomEvent ("insigniaTicTac");
	}
	
	void insigniaVIB () {
		UnityAnalytics.CustomEvent ("insigniaVIB");
	}

	#endregion

	#region purchases
	/// <summary>
	/// Transactions send a product label, a decimal price and the "USD" currency code. Label and
	/// price are fixed in the code rather than read from a store, so changing a store price does
	/// not change what is reported here.
	/// </summary>
	void buyLives () {
		// The m suffix makes 0.99 a decimal literal, matching the decimal amount Transaction
		// takes, so no floating-point rounding touches the price.
		UnityAnalytics.Transaction("20 Lives", 0.99m, "USD");
	}
	
	void buyCoins () {
		UnityAnalytics.Transaction("5000 Coins", 0.99m, "USD");
	}
	
	/// <summary>
	/// buyMoreCoins uses the 1.99 tier like buyPack2, so the label string is what separates the two
	/// in reports.
	/// </summary>
	void buyMoreCoins () {		
		UnityAnalytics.Transaction("50000 Coins", 1.99m, "USD");
	}
	
	void buyPack1 () {
		UnityAnalytics.Transaction("Pack 1", 0.99m, "USD");
	}
	
	void buyPack2 () {
		UnityAnalytics.Transaction("Pack 2", 1.99m, "USD");
	}
	#endregion
	
	#region preloader
	/// <summary>
	/// Sent as a plain named event with no data, the same way as the menu clicks.
	/// </summary>
	void enterPreloader () {
		UnityAnalytics.CustomEvent ("enterPreloader");		
	}	
	#endregion
}
