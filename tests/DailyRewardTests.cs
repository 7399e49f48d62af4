/*
 * Drives the daily gift flow end to end. Each test writes a player document to a temporary file,
 * points the backend setting at it and starts the game. The stub backend then logs in from that
 * document and answers claims with its own rules one frame after they are sent. Finished claims
 * are collected from the ClaimFinished event in m_claims, and state is read from the
 * DailyRewardManager the game creates. kConfig has a 14-day cycle with entries on days 0, 1, 3, 6
 * and 8, so a count of claimed gifts maps to a config day by taking the count modulo 14.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardTests : SceneTest
{
	/// <summary>
	/// Payload of every finished claim, in order; the tests read its reward and cards keys.
	/// </summary>
	private readonly List<Dictionary<string, object>> m_claims = new List<Dictionary<string, object>>();
	/// <summary>
	/// Temporary player document, deleted in Dispose; it stays null if a test never called
	/// StartGame.
	/// </summary>
	private string m_document;

	public DailyRewardTests()
	{
		// Subscribed per test instance before any game starts, so no claim that finishes on a
		// later frame is missed.
		EventRouter.Global.Subscribe((evt, claim) => m_claims.Add((Dictionary<string, object>)claim), GameEventCode.DailyReward_ClaimFinished);
	}

	public override void Dispose()
	{
		// Clearing the setting makes a later login fall back to player.json beside the game, not
		// to a deleted temporary file.
		Environment.SetEnvironmentVariable(ZalnoviaBackend.kPlayerDocumentSetting, null);
		if (m_document != null)
		{
			File.Delete(m_document);
		}
		base.Dispose();
	}

	/// <summary>
	/// Day 3 lists two prizes in its group, which the first test expects to show as a mystery gift;
	/// days with no key, such as 2 or 9, have no configured prize.
	/// </summary>
	private const string kConfig = "{\"maxConsecutiveDays\": 14, \"bigPrizes\": [6], \"consecutiveDays\": {" +
		"\"0\": [[{\"type\": 1, \"value\": 100}]], \"1\": [[{\"type\": 0, \"value\": 50}]], \"3\": [[{\"type\": 1, \"value\": 300}, {\"type\": 2, \"value\": 10}]]," +
		"\"6\": [[{\"type\": 3, \"value\": \"14a4f67a-5a48-4d30-9620-6b88898152e8\"}]], \"8\": [[{\"type\": 2, \"value\": 20}]]}}";

	/// <summary>
	/// The defaults give a gift that is due now (empty date), none claimed, and a next gift of type
	/// 1 value 100, which the tests expect to read as Cash 100. The setting must be set before the
	/// Game is created, because the stub reads the file when it logs in.
	/// </summary>
	private DailyRewardManager StartGame(string nextDate = "", int claimed = 0, string nextGift = "{\"type\": 1, \"value\": 100}")
	{
		m_document = Path.GetTempFileName();
		File.WriteAllText(m_document, "{\"dailyRewardConfig\": " + kConfig + ", \"cards\": [], \"tutorialStories\": {}, \"rewardedAd\": {}, \"dailyGift\": {\"dateNextConsecutiveGiftAvailable\": \"" + nextDate +
			"\", \"totalGiftsClaimed\": " + claimed + ", \"nextGift\": " + nextGift + "}}");
		Environment.SetEnvironmentVariable(ZalnoviaBackend.kPlayerDocumentSetting, m_document);
		Game game = new GameObject("Game").AddComponent<Game>();
		EngineHost.RunFrame();
		return game.GetComponent<DailyRewardManager>();
	}

	private static void ReceivePlayerData(int claimed)
	{
		// Routes player data straight to the game without going through the backend, with no next
		// gift, so only the claimed count changes what the manager reports.
		EventRouter.Global.RouteEvent(GameEventCode.Network_ReceivedDailyRewardPlayerData,
			Prime31.Json.decode("{\"dateNextConsecutiveGiftAvailable\": \"\", \"totalGiftsClaimed\": " + claimed + ", \"nextGift\": null}"));
	}

	[Fact]
	public void LoginDeliversTheScheduleAndTheGiftThatIsDue()
	{
		DailyRewardManager rewards = StartGame();
		Assert.True(rewards.IsGiftAvailable);
		Assert.True(rewards.TimeToNextGift.TotalSeconds <= 0);
		Assert.Equal(MatchPrizeData.PrizeType.Cash, rewards.CurrentReward.Type);
		Assert.Equal(100, rewards.GetCurrentRewardConfig().Prize.IntValue);

		int daysAway;
		// With 1 claimed, the test expects the day-6 card from bigPrizes as the focus, six days
		// away; with 8 claimed, the day-8 prize, one day away.
		ReceivePlayerData(1);
		Assert.Equal(MatchPrizeData.PrizeType.Card, rewards.GetNextPrizeFocus(out daysAway).Prize.Type);
		Assert.Equal(6, daysAway);
		ReceivePlayerData(8);
		Assert.Equal(20, rewards.GetNextPrizeFocus(out daysAway).Prize.IntValue);
		Assert.Equal(1, daysAway);
		// 9 % 14 = 9 has no entry and no day is configured after it, so there is no focus (days
		// -1) and no current config.
		ReceivePlayerData(9);
		Assert.Null(rewards.GetNextPrizeFocus(out daysAway));
		Assert.Equal(-1, daysAway);
		Assert.Null(rewards.GetCurrentRewardConfig());
		ReceivePlayerData(3);
		Assert.True(rewards.GetCurrentRewardConfig().IsMysteryGift);
		Assert.Null(rewards.GetCurrentRewardConfig().Prize);
	}

	[Fact]
	public void GiftIsNotAvailableBeforeItsDate()
	{
		DailyRewardManager rewards = StartGame(DateTime.UtcNow.AddHours(1).ToString("o"));

		Assert.False(rewards.IsGiftAvailable);
		Assert.InRange(rewards.TimeToNextGift.TotalMinutes, 59, 60);
		Assert.Null(rewards.CurrentReward);
	}

	[Fact]
	public void ClaimSendsTheRequestAndReportsTheClaimedReward()
	{
		DailyRewardManager rewards = StartGame();
		// The claim only sends the request; the stub answers on a later frame, so nothing has
		// finished yet.
		EventRouter.Global.RouteEvent(GameEventCode.DailyReward_Claim);
		Assert.True(rewards.NetworkClaimPrizesRequested);
		Assert.Empty(m_claims);

		// The stub logs each function it answers with the serialized requestContext, which shows
		// that this claim was tagged DailyReward.
		string log = CaptureLog(() => EngineHost.RunFrame());

		Assert.Contains("ZalnoviaBackend: api/game/dailygift {\"context\":\"DailyReward\"", log);
		// The claimed gift is the document's nextGift of value 100. The total becomes 1, and 1 %
		// 14 selects day 1, the type 0 prize the test expects as XP. The next date is one day
		// later, hence 23.9 to 24 hours.
		Assert.Equal(100, ((LadderPrize)m_claims[0]["reward"]).IntValue);
		Assert.Null(m_claims[0]["cards"]);
		Assert.True(rewards.NetworkClaimPrizesReceived);
		Assert.False(rewards.NetworkClaimPrizesRequested);
		Assert.Equal(1, rewards.TotalGiftsClaimed);
		Assert.False(rewards.IsGiftAvailable);
		Assert.InRange(rewards.TimeToNextGift.TotalHours, 23.9, 24);
		Assert.Equal(MatchPrizeData.PrizeType.XP, rewards.GetCurrentRewardConfig().Prize.Type);

		// Not due again until tomorrow: the server refuses.
		EventRouter.Global.RouteEvent(GameEventCode.DailyReward_Claim);
		Assert.True(rewards.NetworkClaimPrizesRequested);
		EngineHost.RunFrame();
		Assert.False(rewards.NetworkClaimPrizesRequested);
		// The stub's refusal reaches the failure callback with status 400, so the flags reset and
		// m_claims keeps its single entry.
		Assert.False(rewards.NetworkClaimPrizesReceived);
		Assert.Single(m_claims);
	}

	[Fact]
	public void ClaimedCardComesWithItsCardRecord()
	{
		// Six claimed plus a type 3 next gift makes the total 7, a day with no entry, so nextGift
		// becomes null. The stub then adds a new card record for the claimed card id and returns
		// it under cards.
		StartGame("", 6, "{\"type\": 3, \"value\": \"14a4f67a-5a48-4d30-9620-6b88898152e8\"}");
		EventRouter.Global.RouteEvent(GameEventCode.DailyReward_Claim);
		EngineHost.RunFrame();

		List<CardRecord> cards = (List<CardRecord>)m_claims[0]["cards"];
		Assert.Equal("Coupe 01", cards[0].CardData.Model);
	}

	[Fact]
	public void DebugSectionShowsTheGiftAndUnlocksTheNextOne()
	{
		DailyRewardManager rewards = StartGame();
		DebugPanel.Instance.Visible = true;
		EngineHost.RunFrame();
		Assert.Contains("Reward: Cash", EngineHost.GuiLines);
		Assert.Contains("Value: 100", EngineHost.GuiLines);
		Assert.Contains("Total claims: 0", EngineHost.GuiLines);
		// The gift is already due, so no Unlock button is expected.
		Assert.DoesNotContain("[Unlock]", EngineHost.GuiLines);

		EventRouter.Global.RouteEvent(GameEventCode.DailyReward_Claim);
		EngineHost.RunFrame();
		Assert.Contains("Reward: XP", EngineHost.GuiLines);
		Assert.Contains("Total claims: 1", EngineHost.GuiLines);
		// Only the first ten characters of the expected time are compared, so clock drift during
		// the test does not break the match.
		Assert.Contains("Next reward: " + Game.ServerTime.Add(rewards.TimeToNextGift).ToString().Substring(0, 10), string.Join("|", EngineHost.GuiLines));
		int refreshes = 0;
		EventRouter.Global.Subscribe(() => refreshes++, UIEventCode.Screen_RefreshContent);

		// Unlock sends debug/api/user/unlockdailygift, which the stub answers on a later frame by
		// setting the next date to now; the refresh is expected only after the second frame.
		EngineHost.Click("Unlock");
		EngineHost.RunFrame();
		Assert.Equal(0, refreshes);
		EngineHost.RunFrame();

		Assert.True(rewards.IsGiftAvailable);
		Assert.Equal(1, refreshes);
		Assert.DoesNotContain("[Unlock]", EngineHost.GuiLines);
	}

	[Fact]
	public void RewardEntryShowsItsDay()
	{
		StartGame();
		// The object stays inactive while its children and fields are wired, so nothing runs on it
		// until activation, when all of them are set.
		GameObject go = new GameObject("Day3");
		go.SetActive(false);
		UIDailyRewardEntry entry = go.AddComponent<UIDailyRewardEntry>();
		Image background = Child(go, "Background").AddComponent<Image>();
		GameObject mystery = Child(go, "Mystery"), today = Child(go, "Today"), claimed = Child(go, "Claimed");
		mystery.SetActive(false);
		Text todayText = today.AddComponent<Text>(), label = Child(go, "Label").AddComponent<Text>();
		GameObject prizeObject = Child(go, "Prize");
		UILadderPrizes prizeView = prizeObject.AddComponent<UILadderPrizes>();
		Text prizeType = prizeObject.AddComponent<Text>(), prizeValue = Child(prizeObject, "Value").AddComponent<Text>();
		EngineHost.SetField(prizeView, "m_typeLabel", prizeType);
		EngineHost.SetField(prizeView, "m_valueLabel", prizeValue);
		foreach (var field in new (string, object)[] { ("m_background", background.gameObject), ("m_rewardPrize", prizeView), ("m_mysteryGiftRoot", mystery), ("m_label", label), ("m_today", today), ("m_claimedRoot", claimed) })
		{
			EngineHost.SetField(entry, field.Item1, field.Item2);
		}
		go.SetActive(true);
		// Activation alone fills the Today label.
		Assert.Equal("Today", todayText.text);

		entry.Setup(new DailyRewardConfigPrize((Dictionary<string, object>)Prime31.Json.decode("{\"type\": 1, \"value\": 250}")), true, 3, false, true);
		Assert.Equal("Day 3", label.text);
		Assert.Equal("Cash 250", prizeType.text + " " + prizeValue.text);
		Assert.True(claimed.activeSelf);
		Assert.False(today.activeSelf);
		Assert.False(mystery.activeSelf);
		Assert.Equal((Color)new ColorHex("FFCC00FF"), background.color);

		// An empty prize with the flags flipped shows the mystery marker, clears the type text,
		// swaps claimed for today and changes the background colour.
		entry.Setup(new DailyRewardConfigPrize(), false, 4, true, false);
		Assert.True(mystery.activeSelf);
		Assert.Equal("", prizeType.text);
		Assert.False(claimed.activeSelf);
		Assert.True(today.activeSelf);
		Assert.Equal((Color)new ColorHex("333333FF"), background.color);
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
