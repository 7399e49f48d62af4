/*
 * Holds worksheet rows that pair an RQ value with a match prize GUID, and a ScriptableObject list
 * that stores them. RQ is read through its field attribute, while the GUID column arrives through
 * DefaultColumnMethod. SetEntries replaces the stored array with the given entries.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class RQToMatchPrizeData
{
	[GoogleFieldName("RQ")][SerializeField] private int m_RQ;
	[SerializeField] private GUID m_matchPrizeGuid;

	public RQToMatchPrizeData()
	{

	}

	[GoogleDefaultColumn]
	public void DefaultColumnMethod( string columnHeader, string columnValue )
	{
		if( !string.IsNullOrEmpty(columnHeader) )
		{
			switch (columnHeader)
			{
				case "Match Prize GUID":
					m_matchPrizeGuid = new GUID(columnValue);
					break;
				default:
					break;
			}
		}
	}

	public int RQ { get { return m_RQ; } }
	public GUID MatchPrizeGuid { get { return m_matchPrizeGuid; } }
}

[GoogleWorksheet("RQToMatchPrizes", typeof(RQToMatchPrizeData))]
public class RQToMatchPrizeList : ScriptableObject, IGoogleWorksheet
{
	[SerializeField] private RQToMatchPrizeData[] m_RQToMatchPrizes;

	public RQToMatchPrizeList()
	{
	}

	public void SetEntries(IEnumerable entries)
	{
		// Cast throws if any entry is not RQToMatchPrizeData.
		m_RQToMatchPrizes = entries.Cast<RQToMatchPrizeData>().ToArray();
	}

	public RQToMatchPrizeData[] RQToMatchPrizes { get { return m_RQToMatchPrizes; } }
}
