/*
 * Holds one ladder's server data, rebuilt in full by OnNetworkRefresh from a parsed JSON
 * dictionary whose numbers arrive boxed as long. The flat opponent card list is split into groups
 * of five. Prize slots are kept both as a rung-to-prize map and as a per-rung index list. The four
 * per-zone lists are filled in step, so index i of each describes the i-th zone object. The
 * properties hand out the live collections, so a caller holding one sees it cleared and refilled
 * by the next refresh.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A ladder as the server sends it: its rungs' opponents, five cards each, the prize of each rung,
/// and per zone the challenge set, the RQ rule and the eligibility rule.
/// </summary>
public class LadderData
{
	private List<GUID> m_challengeSets = new List<GUID>();
	private List<LadderOpponentData> m_opponents = new List<LadderOpponentData>();
	private Dictionary<int, LadderPrize> m_prizes = new Dictionary<int, LadderPrize>();
	private List<int> m_prizeIndicies = new List<int>();
	private List<int> m_zoneTargetRQs = new List<int>();
	private List<string> m_zoneRQComparitors = new List<string>();
	private List<GUID> m_zoneEligibilityCriterias = new List<GUID>();
	private List<int> m_zoneNumEligibilityCardsRequired = new List<int>();
	private int m_numZones;
	private int m_zoneSize;
	private int m_bonusPointMultiplier;
	private DateTime m_startDateTime;
	private DateTime m_endDateTime;

	/// <summary>
	/// Every key read here must exist: a missing one throws KeyNotFoundException, leaving earlier
	/// sections already refreshed and later ones unchanged.
	/// </summary>
	public void OnNetworkRefresh( Dictionary<string, object> json )
	{
		m_challengeSets.Clear();
		foreach( object id in (List<object>)json["challengeSetIds"] )
		{
			m_challengeSets.Add( new GUID( (string)id ) );
		}

		m_opponents.Clear();
		List<object> opponentCards = (List<object>)json["opponents"];
		// Only whole groups of five are used; e.g. 12 cards make opponents from cards 0-4 and 5-9,
		// and the last two cards are dropped.
		for( int i = 0; i + 5 <= opponentCards.Count; i += 5 )
		{
			m_opponents.Add( new LadderOpponentData( opponentCards.GetRange( i, 5 ) ) );
		}

		// A rung whose prize is empty has none, written -1.
		m_prizes.Clear();
		m_prizeIndicies.Clear();
		List<object> prizes = (List<object>)json["prizes"];
		for( int rung = 0; rung < prizes.Count; rung++ )
		{
			Dictionary<string, object> prize = (Dictionary<string, object>)prizes[rung];
			// A prize counts as present only when its object has a prizeType key.
			if( prize.ContainsKey( "prizeType" ) )
			{
				m_prizes[rung] = new LadderPrize( prize );
				m_prizes[rung].Index = rung;
				// Example: prizes [{prizeType...}, {}, {prizeType...}] give PrizeIndicies [0, -1,
				// 2] and Prizes keys 0 and 2, so PrizeIndicies always has one entry per rung.
				m_prizeIndicies.Add( rung );
			}
			else
			{
				m_prizeIndicies.Add( -1 );
			}
		}

		m_zoneTargetRQs.Clear();
		m_zoneRQComparitors.Clear();
		m_zoneEligibilityCriterias.Clear();
		m_zoneNumEligibilityCardsRequired.Clear();
		foreach( object zoneJson in (List<object>)json["zoneEligibility"] )
		{
			Dictionary<string, object> zone = (Dictionary<string, object>)zoneJson;
			// A JSON number is boxed as long, so it is unboxed to long before narrowing to int;
			// unboxing it straight to int would throw InvalidCastException.
			m_zoneTargetRQs.Add( (int)(long)zone["targetRQ"] );
			m_zoneRQComparitors.Add( (string)zone["rqComparitor"] );
			m_zoneEligibilityCriterias.Add( new GUID( (string)zone["eligibilityCardGroupId"] ) );
			m_zoneNumEligibilityCardsRequired.Add( (int)(long)zone["numEligibilityCardsRequired"] );
		}

		// numZones is read on its own and is not compared with the number of zoneEligibility
		// entries.
		m_numZones = (int)(long)json["numZones"];
		m_zoneSize = (int)(long)json["zoneSize"];
		m_bonusPointMultiplier = (int)(long)json["bonusPointMultiplier"];
		m_startDateTime = TimeUtils.ParseJavaScriptISODateTimeString( (string)json["startDateTime"] );
		m_endDateTime = TimeUtils.ParseJavaScriptISODateTimeString( (string)json["endDateTime"] );
	}

	public List<GUID> ChallengeSets { get { return m_challengeSets; } }
	public List<LadderOpponentData> Opponents { get { return m_opponents; } }
	public Dictionary<int, LadderPrize> Prizes { get { return m_prizes; } }
	public List<int> PrizeIndicies { get { return m_prizeIndicies; } }
	public List<int> ZoneTargetRQs { get { return m_zoneTargetRQs; } }
	public List<string> ZoneRQComparitors { get { return m_zoneRQComparitors; } }
	public List<GUID> ZoneEligibilityCriterias { get { return m_zoneEligibilityCriterias; } }
	public List<int> ZoneNumEligibilityCardsRequired { get { return m_zoneNumEligibilityCardsRequired; } }
	public int NumZones { get { return m_numZones; } }
	public int ZoneSize { get { return m_zoneSize; } }
	public int BonusPointMultiplier { get { return m_bonusPointMultiplier; } }
	public DateTime StartDateTime { get { return m_startDateTime; } }
	public DateTime EndDateTime { get { return m_endDateTime; } }
}
