/*
 * Combines the ladder definition and the player's progress, each refreshed separately from network
 * JSON, into queries about where the player stands. Most queries work out the current zone as
 * NumOpponentsBeaten / ZoneSize and index a per-zone list with it. When the zone lies past the end
 * of a list, they return a fallback: GUID.Invalid, 0 or null. Prizes are found through
 * PrizeIndicies, which holds one entry per rung, with -1 meaning that rung has no prize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LadderTD
{
	private LadderData m_ladderData = new LadderData();
	private LadderPlayerData m_playerData = new LadderPlayerData();
	private bool m_ladderStartedNotificationSent;

	public LadderTD()
	{
	}

	public void OnNetworkRefreshLadderData( Dictionary<string, object> json )
	{
		m_ladderData.OnNetworkRefresh( json );
	}

	public void OnNetworkRefreshLadderPlayerData( Dictionary<string, object> json )
	{
		m_playerData.OnNetworkRefresh( json );
	}

	public LadderData LadderData { get { return m_ladderData; } }
	public LadderPlayerData PlayerData { get { return m_playerData; } }

	public bool LadderStartedNotificationEvent
	{
		get { return m_ladderStartedNotificationSent; }
		set { m_ladderStartedNotificationSent = value; }
	}

	public GUID GetCurrentChallengeSet()
	{
		int numOpponentsBeaten = m_playerData.NumOpponentsBeaten;
		// With 7 opponents beaten and a ZoneSize of 3, the current zone is 2.
		int currentZone = Mathf.FloorToInt( numOpponentsBeaten / m_ladderData.ZoneSize );
		if( currentZone >= m_ladderData.ChallengeSets.Count )
		{
			return GUID.Invalid;
		}
		else
		{ 
			return m_ladderData.ChallengeSets[currentZone];
		}
	}
	 
	public LadderOpponentData GetCurrentOpponent()
	{
		// The player's next opponent is the one whose list position equals the number already
		// beaten, so Opponents must be in ladder order.
		return m_ladderData.Opponents[m_playerData.NumOpponentsBeaten];
	}

	public LadderPrize GetNextPrize()
	{
		LadderPrize nextPrize = null;
		int opponentsBeaten = m_playerData.NumOpponentsBeaten;
		if( opponentsBeaten < m_ladderData.PrizeIndicies.Count )
		{
			int prizeIndex = m_ladderData.PrizeIndicies[opponentsBeaten];
			if(prizeIndex != -1)
			{
				nextPrize = m_ladderData.Prizes[prizeIndex];
			}

			// The comparison is by reference, so the last prize on the ladder is never reported as
			// the next one and null is returned instead.
			if(GetFinalPrize() == nextPrize)
			{
				nextPrize = null;
			}
		}

		return nextPrize;
	}

	public LadderPrize GetFinalPrize()
	{
		LadderPrize ret = null;
		// Scans the rungs backwards for the last one whose entry is not -1. For PrizeIndicies [-1,
		// 2, -1], the scan stops at rung 1 and returns Prizes[2].
		int rung = m_ladderData.PrizeIndicies.Count - 1;
		int prizeIndex = -1;
		while(rung >= 0 && prizeIndex == -1)
		{
			prizeIndex = m_ladderData.PrizeIndicies[rung];
			rung--;
		}
		if(prizeIndex != -1)
		{
			ret = m_ladderData.Prizes[prizeIndex];
		}
		return ret;
	}

	public LadderPrize GetPrizeAtIndex( int index )
	{
		if( m_ladderData.Prizes.ContainsKey( index ) )
		{
			return m_ladderData.Prizes[index];
		}
		
		return null;
	}
	
	public int GetCurrentRQTargetNumber()
	{
		int numOpponentsBeaten = m_playerData.NumOpponentsBeaten;
		int currentZone = Mathf.FloorToInt( numOpponentsBeaten / m_ladderData.ZoneSize );
		if( currentZone >= m_ladderData.ZoneTargetRQs.Count )
		{
			return 0;
		}
		else
		{
			return m_ladderData.ZoneTargetRQs[currentZone];
		}
	}

	public string GetCurrentRQComparitor()
	{
		int numOpponentsBeaten = m_playerData.NumOpponentsBeaten;
		int currentZone = Mathf.FloorToInt( numOpponentsBeaten / m_ladderData.ZoneSize );
		if( currentZone >= m_ladderData.ZoneRQComparitors.Count )
		{
			return null;
		}
		else
		{
			return m_ladderData.ZoneRQComparitors[currentZone];
		}
	}

	public GUID GetCurrentZoneEligibilityGroup()
	{
		int numOpponentsBeaten = m_playerData.NumOpponentsBeaten;
		int currentZone = Mathf.FloorToInt( numOpponentsBeaten / m_ladderData.ZoneSize );
		if( currentZone >= m_ladderData.ZoneEligibilityCriterias.Count )
		{
			return GUID.Invalid;
		}
		else
		{
			return m_ladderData.ZoneEligibilityCriterias[currentZone];
		}
	}

	public int GetCurrentZoneNumEligibilityCardsRequired()
	{
		int numOpponentsBeaten = m_playerData.NumOpponentsBeaten;
		int currentZone = Mathf.FloorToInt( numOpponentsBeaten / m_ladderData.ZoneSize );
		if( currentZone >= m_ladderData.ZoneNumEligibilityCardsRequired.Count )
		{
			return 0;
		}
		
		return m_ladderData.ZoneNumEligibilityCardsRequired[currentZone];
	}

	public bool DoesRQSatisfyCurrentZone( int rq )
	{
		string comparitor = GetCurrentRQComparitor();
		int zoneRQTarget = GetCurrentRQTargetNumber();
		
		if( comparitor != null )
		{
			// A comparitor string not listed below falls through to the true result, just like a
			// null one. For ">=" with a target of 300, an rq of 250 gives false.
			switch( comparitor )
			{
			case "=" :
				{
					return rq == zoneRQTarget;
				}
			case "!=" :
				{
					return rq != zoneRQTarget;
				}
			case "<=" :
				{
					return rq <= zoneRQTarget;
				}
			case ">=" :
				{
					return rq >= zoneRQTarget;
				}
			case "<" :
				{
					return rq < zoneRQTarget;
				}
			case ">" :
				{
					return rq > zoneRQTarget;
				}
			}
		}
		
		return true;
	}

	public bool IsLadderFinished()
	{
		// Exact equality: the ladder counts as finished only when the beaten count equals NumZones
		// × ZoneSize.
		return m_playerData.NumOpponentsBeaten == m_ladderData.NumZones * m_ladderData.ZoneSize;
	}

	public string GetLadderBonusMultiplierAsString()
	{
		// The multiplier is kept in hundredths, so 150 becomes "1.5".
		return Math.Round(m_ladderData.BonusPointMultiplier / 100f, 1).ToString();
	}

	public bool IsLastPrize(int ladderIndex)
	{
		// ladderIndex is a key into Prizes, not a rung position.
		if(!m_ladderData.Prizes.ContainsKey(ladderIndex))
		{
			return false;
		}

		int rung = m_ladderData.PrizeIndicies.Count - 1;
		int prizeIndex = -1;
		while(rung >= 0 && prizeIndex == -1)
		{
			prizeIndex = m_ladderData.PrizeIndicies[rung];
			rung--;
		}
		// Repeats the backward scan from GetFinalPrize and compares the two prizes by reference.
		return m_ladderData.Prizes[prizeIndex] == m_ladderData.Prizes[ladderIndex];
	}

	public bool IsLadderValid()
	{
		// The ladder is valid only while server time lies strictly between the start and end
		// times.
		if( m_ladderData.EndDateTime <= Game.ServerTime || m_ladderData.StartDateTime >= Game.ServerTime )
		{
			return false;
		}
		
		return true;
	}
}
