/*
 * Drives RewardedAdManager through a full Game built from a temporary player document. StartGame
 * writes that document with a fixed deck, tutorial progress and ad config, points the
 * ZalnoviaBackend setting at it, starts the game and records chosen routed events into m_routed.
 * Tests then push new ad configs, decks or tutorial states through the router or network refresh
 * handlers. They check whether an ad can be shown, which card and part would be upgraded, and the
 * order of events on the watch, claim, dismiss and server error paths. Dispose clears the setting
 * and deletes the file so a later test doesn't read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RewardedAdTests : SceneTest
{
	/// <summary>
	/// Each entry is the event name, followed by ":" and either the chassis display string of a
	/// CardRecord parameter or the comma-joined items of an object array parameter.
	/// </summary>
	private readonly List<string> m_routed = new List<string>();
	private string m_document;
	private RewardedAdManager m_ads;

	public override void Dispose()
	{
		Environment.SetEnvironmentVariable(ZalnoviaBackend.kPlayerDocumentSetting, null);
		File.Delete(m_document);
		base.Dispose();
	}

	/// <summary>
	/// Builds one card's JSON. parts is spliced in just before the closing brace, so it must start
	/// with a comma. Every card shares the same cardId; only the record id, state, counters and
	/// listed parts differ.
	/// </summary>
	private static string Card(string id, string parts = "", int state = 1, int racesTilService = 8, int fusing = 0, int wins = 0)
	{
		return "{\"cardRecordId\": \"" + id + "\", \"cardId\": \"14a4f67a-5a48-4d30-9620-6b88898152e8\", \"state\": " + state + ", \"racesTilService\": " + racesTilService +
			", \"fusing\": " + fusing + ", \"cardWins\": " + wins + parts + "}";
	}

	private const string kUpgraded = "00000000-0000-0000-0000-00000000000e";
	private const string kPlayed = "00000000-0000-0000-0000-00000000000f";
	private const string kNew = "00000000-0000-0000-0000-000000000001";

	/// <summary>
	/// Seven cards. The first four each differ from the upgraded card in one field: state 2, zero
	/// races until service, fusing, or major parts already fitted. They are followed by a fresh
	/// card, one with five wins and one with a minor weight upgrade. The pick order test shows the
	/// upgraded card chosen over all the others.
	/// </summary>
	private static readonly string s_deck = "[" + string.Join(",",
		Card("00000000-0000-0000-0000-00000000000a", ", \"weightMinor\": 1", state: 2),
		Card("00000000-0000-0000-0000-00000000000b", ", \"weightMinor\": 1", racesTilService: 0),
		Card("00000000-0000-0000-0000-00000000000c", ", \"weightMinor\": 1", fusing: 1),
		Card("00000000-0000-0000-0000-00000000000d", ", \"engineMajor\": 3, \"weightMajor\": 3, \"chassisMajor\": 3"),
		Card(kNew), Card(kPlayed, wins: 5), Card(kUpgraded, ", \"weightMinor\": 1")) + "]";

	/// <summary>
	/// The defaults give a finished SecondMatch tutorial and zero races between ads, so an ad is
	/// offered straight after start. Subscriptions are added after the first frame, so nothing
	/// routed during startup is recorded.
	/// </summary>
	private void StartGame(string secondMatch = "Completed", string adConfig = "{\"numRacesBetweenAds\": 0}")
	{
		m_document = Path.GetTempFileName();
		File.WriteAllText(m_document, "{\"dailyRewardConfig\": {\"maxConsecutiveDays\": 7, \"consecutiveDays\": {}}, \"dailyGift\": {\"dateNextConsecutiveGiftAvailable\": \"\", \"totalGiftsClaimed\": 0, \"nextGift\": null}, \"cards\": " + s_deck +
			", \"tutorialStories\": {\"SecondMatch\": \"" + secondMatch + "\"}, \"rewardedAd\": " + adConfig + "}");
		Environment.SetEnvironmentVariable(ZalnoviaBackend.kPlayerDocumentSetting, m_document);
		m_ads = new GameObject("Game").AddComponent<Game>().GetComponent<RewardedAdManager>();
		EngineHost.RunFrame();
		// Only these five codes are recorded; anything else routed during a flow never appears in
		// m_routed.
		foreach (Enum code in new Enum[] { AudioEventCode.Stop_Music, AudioEventCode.Play_Music, GameEventCode.RewardedAd_FlowCompleted, AnalyticsEventCode.WatchedAd, GameEventCode.PlayerCardUpgrades_CardUpgraded })
		{
			EventRouter.Global.Subscribe((evt, parameter) => m_routed.Add(evt + (parameter is CardRecord ? ":" + ((CardRecord)parameter).GetUpgradeData(CardUpgradeData.Type.Chassis).DisplayString()
				: parameter is object[] ? ":" + string.Join(",", (object[])parameter) : "")), code);
		}
	}

	private static void Config(string json)
	{
		// Routes the decoded JSON as though it had arrived from the network as the rewarded ad
		// config. The cooldown test shows each call replaces the previous config.
		EventRouter.Global.RouteEvent(GameEventCode.Network_ReceivedRewardedAdConfig, Prime31.Json.decode(json));
	}

	private static void Deck(params string[] cards)
	{
		// Replaces the player's deck as a network refresh would, so later picks only see these
		// cards.
		Game.Player.PlayerDeck.OnNetworkRefresh((List<object>)Prime31.Json.decode("[" + string.Join(",", cards) + "]"));
	}

	[Fact]
	public void RacesCountOnlyOnceTheSecondMatchIsDone()
	{
		// Two races run while SecondMatch is still Started and must not count. After the tutorial
		// completes, two more races are needed before an ad is offered.
		StartGame("Started", "{\"numRacesBetweenAds\": 2}");
		EventRouter.Global.RouteEvent(GameEventCode.Match_Result);
		EventRouter.Global.RouteEvent(GameEventCode.Match_Result);
		Game.TutorialManager.OnNetworkRefresh((Dictionary<string, object>)Prime31.Json.decode("{\"SecondMatch\": \"Completed\"}"));
		Assert.False(m_ads.CanViewRewardedAd());

		EventRouter.Global.RouteEvent(GameEventCode.Match_Result);
		Assert.False(m_ads.CanViewRewardedAd());
		EventRouter.Global.RouteEvent(GameEventCode.Match_Result);
		Assert.True(m_ads.CanViewRewardedAd());
	}

	[Fact]
	public void AdIsOfferedOnlyOutsideTheCooldownAndTheCap()
	{
		StartGame();
		Assert.True(m_ads.CanViewRewardedAd());
		string now = DateTime.UtcNow.ToString("o"), yesterday = DateTime.UtcNow.AddDays(-1).ToString("o");

		// A last ad watched just now blocks when no cooldown field is given. One watched 61
		// seconds ago passes a 60 second cooldown.
		Config("{\"numRacesBetweenAds\": 0, \"timeLastAdWatched\": \"" + now + "\"}");
		Assert.False(m_ads.CanViewRewardedAd());
		Config("{\"numRacesBetweenAds\": 0, \"timeLastAdWatched\": \"" + DateTime.UtcNow.AddSeconds(-61).ToString("o") + "\", \"cooldownPeriodSeconds\": 60}");
		Assert.True(m_ads.CanViewRewardedAd());

		// With the cap reached, a 3600 second period that began now blocks, while one that began
		// yesterday has run out. With resetCapAtMidnight true, a period begun now still blocks,
		// and one begun yesterday with a one second period allows.
		Config("{\"numRacesBetweenAds\": 0, \"cap\": 2, \"numAdsWatchedThisCapPeriod\": 2, \"capPeriodSeconds\": 3600, \"resetCapAtMidnight\": false, \"timeFirstAdWatchedInCapPeriod\": \"" + now + "\"}");
		Assert.False(m_ads.CanViewRewardedAd());
		Config("{\"numRacesBetweenAds\": 0, \"cap\": 2, \"numAdsWatchedThisCapPeriod\": 2, \"capPeriodSeconds\": 3600, \"resetCapAtMidnight\": false, \"timeFirstAdWatchedInCapPeriod\": \"" + yesterday + "\"}");
		Assert.True(m_ads.CanViewRewardedAd());
		Config("{\"numRacesBetweenAds\": 0, \"cap\": 2, \"numAdsWatchedThisCapPeriod\": 2, \"resetCapAtMidnight\": true, \"timeFirstAdWatchedInCapPeriod\": \"" + now + "\"}");
		Assert.False(m_ads.CanViewRewardedAd());
		Config("{\"numRacesBetweenAds\": 0, \"cap\": 2, \"numAdsWatchedThisCapPeriod\": 2, \"capPeriodSeconds\": 1, \"resetCapAtMidnight\": true, \"timeFirstAdWatchedInCapPeriod\": \"" + yesterday + "\"}");
		Assert.True(m_ads.CanViewRewardedAd());

		// With maxUpgradeCost 30 no card qualifies. Without a card to upgrade no ad is offered,
		// even though cooldown and cap allow one.
		Config("{\"numRacesBetweenAds\": 0, \"maxUpgradeCost\": 30}");
		Assert.Null(m_ads.AvailableCarForRewardedAdUpgrade());
		Assert.False(m_ads.CanViewRewardedAd());
	}

	[Fact]
	public void UpgradedCardsArePickedFirstThenPlayedOnes()
	{
		StartGame();
		// Dismiss ends each flow without upgrading anything, so the same upgraded card is picked
		// on all three passes.
		for (int flow = 0; flow < 3; flow++)
		{
			Assert.Equal(kUpgraded, m_ads.AvailableCarForRewardedAdUpgrade().Guid.ToString());
			EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_Dismiss);
			EngineHost.RunFrame();
		}
		// With the upgraded card gone, the card with wins comes next. With only the fresh card
		// left, it is picked.
		Deck(Card(kNew), Card(kPlayed, wins: 5));
		Assert.Equal(kPlayed, m_ads.AvailableCarForRewardedAdUpgrade().Guid.ToString());
		Deck(Card(kNew));
		Assert.Equal(kNew, m_ads.AvailableCarForRewardedAdUpgrade().Guid.ToString());
	}

	[Fact]
	public void CheapestEligiblePartIsUpgradedButNeverGearing()
	{
		StartGame();
		// Each call builds a fresh card from kNew with the given parts and asks which part type
		// the ad would upgrade.
		Func<string, CardUpgradeData.Type> pick = parts => m_ads.AvailableUpgradeTypeForRewardedAdUpgrade(new CardRecord((Dictionary<string, object>)Prime31.Json.decode(Card(kNew, parts))));

		// No parts picks chassis, one chassis minor picks weight, and two of each picks chassis
		// again.
		Assert.Equal(CardUpgradeData.Type.Chassis, pick(""));
		Assert.Equal(CardUpgradeData.Type.Weight, pick(", \"chassisMinor\": 1"));
		Assert.Equal(CardUpgradeData.Type.Chassis, pick(", \"chassisMinor\": 2, \"weightMinor\": 2"));
		// Completing FirstUpgradeCard makes engine possible, which changes the pick for the same
		// two-and-two card. A card with one engine minor still goes to chassis.
		Game.TutorialManager.OnNetworkRefresh((Dictionary<string, object>)Prime31.Json.decode("{\"SecondMatch\": \"Completed\", \"FirstUpgradeCard\": \"Completed\"}"));
		Assert.Equal(CardUpgradeData.Type.Engine, pick(", \"chassisMinor\": 2, \"weightMinor\": 2"));
		Assert.Equal(CardUpgradeData.Type.Chassis, pick(", \"engineMinor\": 1"));
	}

	[Fact]
	public void WatchedAdUpgradesTheCardWhenTheClaimClosesTheFlow()
	{
		StartGame();
		// Parented under Game with this name. The checks below show the popup is refreshed with
		// the card being upgraded.
		PopupScreen popup = new GameObject("RewardedAdClaimedPopup").AddComponent<PopupScreen>();
		popup.transform.parent = Game.Get.transform;
		// Routing WatchAd only stops the music at once. The ad and the server call run over the
		// next two frames.
		string log = CaptureLog(() => EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_WatchAd));
		Assert.Equal(new[] { "Stop_Music" }, m_routed);

		log += CaptureLog(() => EngineHost.RunFrames(2));

		Assert.Contains("ZalnoviaAds: ad shown in zone Default", log);
		Assert.Contains("ZalnoviaBackend: api/game/rewardedAd {\"context\":\"RewardedAd\"", log);
		// WatchedAd already names the next chassis level, 1.1, while the deck card still shows
		// 1.0. The upgrade is applied only when the claim UI closes.
		Assert.Equal(new[] { "Stop_Music", "Play_Music", "WatchedAd:0,40,Upgrade,Coupe 01,1,Chassis,Chassis 1.1" }, m_routed);
		Assert.Equal(kUpgraded, popup.Content.Guid.ToString());
		// KeptCards[6] is kUpgraded, the last card in the deck.
		Assert.Equal("Chassis 1.0", Game.Player.PlayerDeck.KeptCards[6].GetUpgradeData(CardUpgradeData.Type.Chassis).DisplayString());

		EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_ClaimUIClosed);
		// Closing the claim routes CardUpgraded before FlowCompleted. A second close routes
		// nothing more, so the upgrade is applied once.
		Assert.Equal("PlayerCardUpgrades_CardUpgraded:Chassis 1.1", m_routed[3]);
		Assert.Equal("RewardedAd_FlowCompleted", m_routed[4]);
		Assert.Equal("Chassis 1.1", Game.Player.PlayerDeck.KeptCards[6].GetUpgradeData(CardUpgradeData.Type.Chassis).DisplayString());
		// An ad was just watched, so none can be viewed now.
		Assert.False(m_ads.CanViewRewardedAd());
		EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_ClaimUIClosed);
		Assert.Equal(5, m_routed.Count);
	}

	private class PopupScreen : ScreenBase
	{
		public CardRecord Content;

		public override void OnRefreshContent(object parameter)
		{
			// Keeps the previous card when refreshed with anything that isn't a CardRecord.
			Content = parameter as CardRecord ?? Content;
		}
	}

	[Fact]
	public void ServerErrorEndsTheFlowWithoutAReward()
	{
		StartGame();
		// With only this card in the deck, the backend reports an error for its chassis upgrade.
		// The flow then completes with the music restored but without WatchedAd or an upgrade
		// event.
		Deck(Card("00000000-0000-0000-0000-000000000099"));
		EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_WatchAd);
		string log = CaptureLog(() => EngineHost.RunFrames(2));

		Assert.Contains("server reported error No chassis upgrade for card 00000000-0000-0000-0000-000000000099", log);
		Assert.Equal(new[] { "Stop_Music", "Play_Music", "RewardedAd_FlowCompleted" }, m_routed);
	}

	[Fact]
	public void DismissEndsTheFlowAndStartsTheCooldown()
	{
		StartGame();
		// Dismissing routes only FlowCompleted, with no music change, and blocks a new ad straight
		// away.
		EventRouter.Global.RouteEvent(UIEventCode.RewardedAd_Dismiss);

		Assert.Equal(new[] { "RewardedAd_FlowCompleted" }, m_routed);
		Assert.False(m_ads.CanViewRewardedAd());
	}
}
