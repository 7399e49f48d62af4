using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Card tags list from Google Docs.
/// </summary>
[GoogleWorksheet("CarTags", typeof(CardTagsData))]
public class CardTagsList : ScriptableObject, IGoogleWorksheet, ISerializationCallbackReceiver
{
	/// <summary>
	/// The card tags list, serialized for Unity.
	/// </summary>
	[SerializeField]
	private CardTagsData[] m_cardTags;

	/// <summary>
	/// The card tags dictionary, runtime usage.
	/// Mapping between bit position and tag data.
	/// </summary>
	private Dictionary<int, CardTagsData> m_cardTagsDict;

	/// <summary>
	/// Sets the entries.
	/// </summary>
	/// <param name="entries">Entries.</param>
	public void SetEntries(System.Collections.IEnumerable entries)
	{
		m_cardTags = entries.Cast<CardTagsData>().ToArray();
	}

	/// <summary>
	/// Callback after Unity deserialization.
	/// </summary>
	public void OnAfterDeserialize()
	{
		int dataCount = m_cardTags.Length;
		m_cardTagsDict = new Dictionary<int, CardTagsData>(dataCount);

		for (int dataIndex = 0; dataIndex < dataCount; dataIndex++)
		{
			// BitValue is parsed as hexadecimal with no prefix, so "0x10" fails; a null, empty or
			// non-hex value throws here.
			ulong tagBits = ulong.Parse(m_cardTags[dataIndex].BitValue, System.Globalization.NumberStyles.HexNumber);

			// Only the lowest set bit is indexed, e.g. "18" (bits 3 and 4) maps to position 3; a
			// value of zero adds no entry.
			for (int bitIndex = 0; bitIndex < sizeof(ulong) * 8; bitIndex++)
			{
				ulong bitMask = 1UL << bitIndex;

				if ((tagBits & bitMask) != 0UL)
				{
					// The indexer overwrites, so a later tag sharing a bit position replaces the
					// earlier one without error.
					m_cardTagsDict[bitIndex] = m_cardTags[dataIndex];
					break;
				}
			}
		}
	}

	/// <summary>
	/// Callback before Unity serialization.
	/// </summary>
	public void OnBeforeSerialize()
	{    
	}

	/// <summary>
	/// Checksum for the worksheet.
	/// </summary>
	public int[] Checksum()
	{
		int total = 0;
		int entries = 0;
		int id = 0;

		return new int[] {total, entries, id};
	}

	/// <summary>
	/// Gets the card tag.
	/// </summary>
	/// <returns>The card tag.</returns>
	/// <param name="bitIndex">Bit index.</param>
	public CardTagsData GetCardTag(int bitIndex)
	{
		// Throws KeyNotFoundException if no tag was indexed at this bit position.
		return m_cardTagsDict[bitIndex];
	}
}
