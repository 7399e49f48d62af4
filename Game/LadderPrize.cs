/*
 * Builds one ladder prize from a JSON dictionary by reading its prize type. Card-like types (Card,
 * CardPack, GroupCard) keep a GUID value and set the int value to -1. Amount-like types keep an
 * int value and set the GUID to GUID.Invalid. GetPrizeValueAsString follows the same split to
 * format whichever value applies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LadderPrize
{
	private MatchPrizeData.PrizeType m_type;
	private int m_index;
	private GUID m_guidValue;
	private int m_intValue;

	public LadderPrize( Dictionary<string, object> json )
	{
		// The JSON number arrives boxed as a long, so it is unboxed as long before the cast to the
		// enum.
		m_type = (MatchPrizeData.PrizeType)((long)json["prizeType"]);
		switch( m_type )
		{
			case MatchPrizeData.PrizeType.Card:
			case MatchPrizeData.PrizeType.CardPack:
			case MatchPrizeData.PrizeType.GroupCard:
				m_guidValue = new GUID( json["prizeValue"] as string );
				m_intValue = -1;
				break;
			case MatchPrizeData.PrizeType.XP:
			case MatchPrizeData.PrizeType.Cash:
			case MatchPrizeData.PrizeType.Gold:
			case MatchPrizeData.PrizeType.RaceQuota:
			case MatchPrizeData.PrizeType.GarageSlots:
				m_guidValue = GUID.Invalid;
				m_intValue = (int)((long)json["prizeValue"]);
				break;
			default :
				// For an unknown type, only the error is logged and neither value is assigned.
				Debug.LogError( "LadderPrizeData: Unrecognised prize type: " + m_type );
				break;
		}
	}

	public string GetPrizeValueAsString()
	{
		string prizeValueAsString;
		switch( m_type )
		{
			case MatchPrizeData.PrizeType.Card:
			case MatchPrizeData.PrizeType.CardPack:
			case MatchPrizeData.PrizeType.GroupCard:
				prizeValueAsString = m_guidValue.ToString();
				break;
			case MatchPrizeData.PrizeType.XP:
			case MatchPrizeData.PrizeType.Cash:
			case MatchPrizeData.PrizeType.RaceQuota:
			case MatchPrizeData.PrizeType.Gold:
			case MatchPrizeData.PrizeType.GarageSlots:
				prizeValueAsString = m_intValue.ToString();
				break;
			default :
				// Reached for any type outside the two groups handled in the constructor.
				prizeValueAsString = "INVALID TYPE";
				break;
		}
		return prizeValueAsString;
	}

	public MatchPrizeData.PrizeType Type
	{
		get { return m_type; }
	}
	
	public int IntValue
	{
		get { return m_intValue; }
	}

	public GUID GuidValue
	{
		get { return m_guidValue; }
	}

	/// <summary>
	/// Not set by the constructor, so it holds 0 until a caller assigns it.
	/// </summary>
	public int Index
	{
		get { return m_index; }
		set { m_index = value;}
	}
}
