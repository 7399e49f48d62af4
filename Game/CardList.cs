using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every card of the game, from the Cards worksheet.
/// </summary>
[GoogleWorksheet("Cards", typeof(CardData))]
public class CardList : ScriptableObject, IGoogleWorksheet
{
    [SerializeField]
    private CardData[] m_cards;

    public void SetEntries(IEnumerable entries)
    {
        m_cards = entries.Cast<CardData>().ToArray();
    }

    /// <summary>
    /// Null when no card has that id.
    /// </summary>
    public CardData GetEntryByGuid(GUID guid)
    {
        return m_cards.FirstOrDefault(card => card.Guid == guid);
    }
}
