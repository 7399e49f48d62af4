/*
 * Checks how game data loads. Spreadsheet text is imported into tag and RQ prize lists, and a
 * ladder is built from the debug ladder payload plus the player's count of beaten opponents, then
 * queried at points along it. The constructor creates a Game first, so every test runs with one in
 * the scene. The last test drives a tier key's fade frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Types;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests : SceneTest
{
	public DataTests()
	{
		new GameObject("Game").AddComponent<Game>();
	}

	[Fact]
	public void CardTagsListIndexesEachTagByItsLowestBit()
	{
		CardTagsList tags = ScriptableObject.CreateInstance<CardTagsList>();
		// The header row names the columns, and the quoted name keeps its comma. Colour ff000080
		// is read as RGBA, giving alpha 0x80 = 128/255.
		GoogleSheetImporter.Import(tags, "Tag Name,Bit Value,Colour,Visible,Notes\r\nFast,1,ff000080,TRUE,x\r\n\"Drift, Pro\",18,00ff00ff,false,\r\nNone,0,ffffffff,FALSE,\r\n");

		Assert.Equal("Fast", tags.GetCardTag(0).Name);
		Assert.True(tags.GetCardTag(0).Visible);
		Assert.Equal("Drift, Pro", tags.GetCardTag(3).Name);
		Assert.Equal("18", tags.GetCardTag(3).BitValue);
		Assert.Equal(new Color(1f, 0f, 0f, 128f / 255f), tags.GetCardTag(0).Color);
		// No tag lands at index 4, so the lookup throws rather than returning null.
		Assert.Throws<KeyNotFoundException>(() => tags.GetCardTag(4));
	}

	[Fact]
	public void RQToMatchPrizesTakeTheGuidThroughTheDefaultColumn()
	{
		RQToMatchPrizeList list = ScriptableObject.CreateInstance<RQToMatchPrizeList>();
		// The GUID is taken from the Match Prize GUID column; an empty Comment on the second row
		// does not stop that row from importing.
		GoogleSheetImporter.Import(list, "RQ,Match Prize GUID,Comment\n60,e60a2cf3-02a4-47d8-a9f4-ca0a225b4e55,starter\n125,1207e18a-8f82-4c5d-b54b-ff5f27f4c15f,\n");

		Assert.Equal(new[] { 60, 125 }, list.RQToMatchPrizes.Select(p => p.RQ));
		Assert.Equal(new GUID("1207e18a-8f82-4c5d-b54b-ff5f27f4c15f"), list.RQToMatchPrizes[1].MatchPrizeGuid);
	}

	private static Dictionary<string, object> Decode(string json)
	{
		return (Dictionary<string, object>)Prime31.Json.decode(json);
	}

	/// <summary>
	/// Feeds ladder data first and player data second; ladderJson lets a test edit the payload
	/// before it is loaded.
	/// </summary>
	private static LadderTD Ladder(int opponentsBeaten, Dictionary<string, object> ladderJson = null)
	{
		LadderTD ladder = new LadderTD();
		ladder.OnNetworkRefreshLadderData(ladderJson ?? Decode(LadderDebugPayloads.ladderJsonPayload));
		ladder.OnNetworkRefreshLadderPlayerData(Decode("{\"numOpponentsBeaten\": " + opponentsBeaten + "}"));
		return ladder;
	}

	[Fact]
	public void LadderGivesTheCurrentRungOfThePlayer()
	{
		// With 0 beaten, the test expects no next prize but a final card prize. The RQ target is
		// 100, which 99 meets and 100 does not, and prize index 4 is the last.
		LadderTD start = Ladder(0);
		Assert.Equal(new GUID("fdcfe48d-b55f-4b77-b4bc-d140862ddf36"), start.GetCurrentChallengeSet());
		CardRecord[] opponent = start.GetCurrentOpponent().Cards;
		Assert.Equal(5, opponent.Length);
		Assert.Equal(new GUID("14a4f67a-5a48-4d30-9620-6b88898152e8"), opponent[0].CardData.Guid);
		Assert.Null(start.GetNextPrize());
		Assert.Equal(MatchPrizeData.PrizeType.Card, start.GetFinalPrize().Type);
		Assert.Equal("e60a2cf3-02a4-47d8-a9f4-ca0a225b4e55", start.GetFinalPrize().GetPrizeValueAsString());
		Assert.Equal(100, start.GetCurrentRQTargetNumber());
		Assert.True(start.DoesRQSatisfyCurrentZone(99));
		Assert.False(start.DoesRQSatisfyCurrentZone(100));
		Assert.Equal(new GUID("443dc61d-548b-42fd-9fb7-4f393619a83d"), start.GetCurrentZoneEligibilityGroup());
		Assert.Equal(1, start.GetCurrentZoneNumEligibilityCardsRequired());
		Assert.Equal("1.3", start.GetLadderBonusMultiplierAsString());
		Assert.False(start.IsLadderFinished());
		Assert.True(start.IsLastPrize(4));
		Assert.False(start.IsLastPrize(2));
		Assert.False(start.IsLastPrize(0));

		// With 2 beaten, the next prize is the cash prize at index 2, which GetPrizeAtIndex also
		// returns with 0 beaten. Index 3 has no prize, and with 4 beaten there is no next prize.
		LadderPrize cash = Ladder(2).GetNextPrize();
		Assert.Equal(MatchPrizeData.PrizeType.Cash, cash.Type);
		Assert.Equal(100, cash.IntValue);
		Assert.Equal(2, cash.Index);
		LadderPrize atIndex = Ladder(0).GetPrizeAtIndex(2);
		Assert.Equal(2, atIndex.Index);
		Assert.Equal(100, atIndex.IntValue);
		Assert.Null(Ladder(2).GetPrizeAtIndex(3));
		Assert.Null(Ladder(4).GetNextPrize());
		Assert.Equal(new GUID("8c48edf6-176a-48c7-80fb-8fd867a6de63"), Ladder(1).GetCurrentOpponent().Cards[0].CardData.Guid);
	}

	[Fact]
	public void LadderPastItsConfiguredZonesAnswersInvalidAndEmpty()
	{
		// With 3 beaten, the player is in a second zone that has no eligibility of its own: target
		// 0, no comparitor, any RQ passes, and the group is GUID.Invalid.
		LadderTD secondZone = Ladder(3);
		Assert.Equal(new GUID("b949adb2-0f6b-4fa9-b618-826782098dca"), secondZone.GetCurrentChallengeSet());
		Assert.Equal(0, secondZone.GetCurrentRQTargetNumber());
		Assert.Null(secondZone.GetCurrentRQComparitor());
		Assert.True(secondZone.DoesRQSatisfyCurrentZone(1000));
		Assert.Equal(GUID.Invalid, secondZone.GetCurrentZoneEligibilityGroup());
		Assert.Equal(0, secondZone.GetCurrentZoneNumEligibilityCardsRequired());

		// With 6 beaten, the player is past the last rung, so the ladder is finished with no
		// challenge set and no prize.
		LadderTD finished = Ladder(6);
		Assert.True(finished.IsLadderFinished());
		Assert.Equal(GUID.Invalid, finished.GetCurrentChallengeSet());
		Assert.Null(finished.GetNextPrize());
	}

	[Theory]
	[InlineData("=", 100, true, 99, false)]
	[InlineData("!=", 99, true, 100, false)]
	[InlineData("<=", 100, true, 101, false)]
	[InlineData(">=", 100, true, 99, false)]
	[InlineData(">", 101, true, 100, false)]
	[InlineData("~", 1, true, 1000, true)]
	public void LadderZoneComparesTheRQWithItsTarget(string comparitor, int rq, bool satisfies, int otherRQ, bool otherSatisfies)
	{
		Dictionary<string, object> json = Decode(LadderDebugPayloads.ladderJsonPayload);
		((Dictionary<string, object>)((List<object>)json["zoneEligibility"])[0])["rqComparitor"] = comparitor;
		LadderTD ladder = Ladder(0, json);

		Assert.Equal(satisfies, ladder.DoesRQSatisfyCurrentZone(rq));
		Assert.Equal(otherSatisfies, ladder.DoesRQSatisfyCurrentZone(otherRQ));
	}

	[Fact]
	public void LadderIsValidOnlyBetweenItsDates()
	{
		// The payload's own start and end dates make the ladder invalid now.
		Assert.False(Ladder(0).IsLadderValid());

		Dictionary<string, object> json = Decode(LadderDebugPayloads.ladderJsonPayload);
		json["startDateTime"] = DateTime.UtcNow.AddDays(-1).ToString("o");
		json["endDateTime"] = DateTime.UtcNow.AddDays(1).ToString("o");
		Assert.True(Ladder(0, json).IsLadderValid());
		// The same json is reused, so the end date stays tomorrow and only the start one minute
		// ahead makes the ladder invalid.
		json["startDateTime"] = DateTime.UtcNow.AddMinutes(1).ToString("o");
		Assert.False(Ladder(0, json).IsLadderValid());
	}

	[Fact]
	public void CardTierKeyShowsTheTierAndFadesInAndOut()
	{
		GameObject go = new GameObject("TierKey");
		go.SetActive(false);
		UICardTierKey key = go.AddComponent<UICardTierKey>();
		CanvasGroup group = go.AddComponent<CanvasGroup>();
		group.alpha = 0f;
		Image image = go.AddComponent<Image>();
		Text label = go.AddComponent<Text>();
		EngineHost.SetField(key, "m_canvasGroup", group);
		EngineHost.SetField(key, "m_cardTierImage", image);
		EngineHost.SetField(key, "m_cardTierLabel", label);
		go.SetActive(true);
		// The record names only a card id; the tier material and the label come from that card's
		// data.
		CardRecord record = new CardRecord(Decode("{\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\", \"cardId\": \"67988de2-ddf8-4716-90c7-46aeeafd4d66\"}"));

		key.Setup(record);
		Assert.Equal("T3", image.material.name);
		Assert.Equal("Rare", label.text);

		key.Show();
		EngineHost.RunFrames(7);
		// 7 frames of 1/60 s into the 0.25 s fade: t = 7/15 on the cubic in-out curve.
		Assert.Equal(4f * (7f / 15f) * (7f / 15f) * (7f / 15f), group.alpha, 0.002f);
		// 17 frames are 17/60 ≈ 0.283 s, past the 0.25 s fade, so alpha ends at exactly 1; hiding
		// takes the same time back to 0.
		EngineHost.RunFrames(10);
		Assert.Equal(1f, group.alpha);
		key.Hide();
		EngineHost.RunFrames(17);
		Assert.Equal(0f, group.alpha);

		key.Show();
		EngineHost.RunFrames(3);
		// HideImmediate after three frames of showing drops alpha to 0, and the cancelled show
		// must not raise it again on later frames.
		key.HideImmediate();
		EngineHost.RunFrames(3);
		Assert.Equal(0f, group.alpha);
	}
}
