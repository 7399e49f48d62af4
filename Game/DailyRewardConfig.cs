/*
 * Parses a daily-reward configuration into per-day prize entries and a list of big-prize day
 * indices, then picks which prize to highlight for a given claim count. GetNextPrizeFocus wraps
 * the claim count into the configured cycle and prefers a big prize that falls in the current
 * seven-day week. DailyRewardConfigPrize holds one day's entry, either a LadderPrize or a mystery
 * gift.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DailyRewardConfig
{
	private int m_maxConsecutiveDays;
	private Dictionary<int, DailyRewardConfigPrize> m_consecutiveDays = new Dictionary<int, DailyRewardConfigPrize>();
	private List<int> m_bigPrizes = new List<int>();

	public DailyRewardConfig( Dictionary<string, object> json )
	{
		if (null == json)
		{
			return;
		}

		// The parser yields numbers as long, so they are unboxed as long before narrowing to int.
		m_maxConsecutiveDays = (int) (long)json["maxConsecutiveDays"];

		var consecutiveDays = (json["consecutiveDays"] as Dictionary<string, object>);
		int day = 0;
		for (int i = 0; i < consecutiveDays.Count; ++i) 
		{
			var item = consecutiveDays.ElementAt (i);
			// Keys are day indices written as strings, and only the first prize group of each day
			// is read.
			day = int.Parse (item.Key);

			DailyRewardConfigPrize prizeHeader = null;
			var prizeGroup = item.Value as List<object>;
			if(prizeGroup.Count > 0)
			{
				var prizeConfig = prizeGroup[0] as List<object>;
				// A group with several prizes becomes a mystery gift with no LadderPrize, while an
				// empty group leaves that day out of the map.
				if (prizeConfig.Count > 1)
				{
					// Mystery gift.
					prizeHeader = new DailyRewardConfigPrize ();
				} 
				else if (prizeConfig.Count == 1)
				{
					prizeHeader = new DailyRewardConfigPrize(prizeConfig[0] as Dictionary<string, object>);
				} 
				else
				{
					Debug.Log ("DailyReward: No reward has been configured for day: " + day);
					continue;
				}
				m_consecutiveDays.Add (day, prizeHeader);
		
				if(prizeGroup.Count > 1)
				{
					Debug.LogError("DailyRewardConfig: Only one prize group is supported. Ignoring rest...");
				}
			}										

		}
		if (json.ContainsKey ("bigPrizes")) 
		{
			var bigPrizesJson = json["bigPrizes"] as List<object>;
			m_bigPrizes.Clear ();
			for(int i = 0; i < bigPrizesJson.Count; i++)
			{
				m_bigPrizes.Add ((int) (long)bigPrizesJson[i]);		
			}
		}
	}

	public DailyRewardConfigPrize GetNextPrizeFocus( int totalGiftsClaimed, out int numDaysAway )
	{
		// This needs m_maxConsecutiveDays above zero or the modulo throws.
		int index = totalGiftsClaimed % m_maxConsecutiveDays;

		if (null != m_bigPrizes && m_bigPrizes.Count > 0)
		{
			int weekBegin = index/7 * 7;
			int weekEnd = weekBegin+7;
			int bigDayIndex = -1;

			// This takes the first entry in list order at or after index, which is the nearest one
			// only if bigPrizes is ascending.
			for (int i = 0; i < m_bigPrizes.Count; ++i)
			{
				if (m_bigPrizes[i] >= index)
				{
					bigDayIndex = m_bigPrizes[i];
					break;
				}
			}
	
			// Example: 10 claims in a 28-day cycle give index 10 and week days 7 to 13. A big
			// prize on day 13 qualifies, with numDaysAway 13 - 10 + 1 = 4.
			if (bigDayIndex != -1 && bigDayIndex < weekEnd)
			{
				numDaysAway = bigDayIndex - index + 1;		  	
				return m_consecutiveDays[bigDayIndex];
			}
		}

		if (m_consecutiveDays.ContainsKey (index))
		{
			numDaysAway = 1;
			return m_consecutiveDays [index];
		}

		// A result of -1 with null means the current day has no configured prize.
		numDaysAway = -1;

		return null;
	}

	public int MaxConsecutiveDays
	{
		get {
			return m_maxConsecutiveDays;
		}
	}
	public Dictionary<int, DailyRewardConfigPrize> ConsecutiveDays
	{
		get {
			return m_consecutiveDays;
		}
	}

	public List<int> BigPrizes
	{
		get
		{
			return m_bigPrizes;
		}
	}
}

public class DailyRewardConfigPrize
{
	private LadderPrize m_prize;
	private bool m_isMysterygift = false;

	public DailyRewardConfigPrize( Dictionary<string, object> json )
	{
		// This copies type and value into the keys LadderPrize reads, which changes the caller's
		// dictionary.
		json["prizeType"] = json["type"];
		json["prizeValue"] = json["value"];
		m_prize = new LadderPrize(json);
	}

	public DailyRewardConfigPrize()
	{
		// A mystery gift has no LadderPrize, so Prize stays null.
		m_isMysterygift = true;
	}

	public bool IsMysteryGift
	{
		get
		{
			return m_isMysterygift;
		}
	}
	public LadderPrize Prize
	{
		get 
		{
			return m_prize;
		}
	}
}
