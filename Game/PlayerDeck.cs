using System;
using System.Collections.Generic;

/// <summary>
/// The cards the player keeps, as the server last sent them.
/// </summary>
public class PlayerDeck
{
    private List<CardRecord> m_keptCards = new List<CardRecord>();

    public List<CardRecord> KeptCards { get { return m_keptCards; } }

    public void OnNetworkRefresh(List<object> cards)
    {
        m_keptCards.Clear();
        foreach (object card in cards)
        {
            m_keptCards.Add(new CardRecord((Dictionary<string, object>)card));
        }
    }

    /// <summary>
    /// Replaces the kept card that the server changed, then routes the event with it.
    /// </summary>
    public void ReceiveNetworkUpdatedKeptCard(Dictionary<string, object> json, Enum evt)
    {
        CardRecord card = new CardRecord(json);
        int index = m_keptCards.FindIndex(c => c.Guid == card.Guid);
        if (index < 0)
        {
            m_keptCards.Add(card);
        }
        else
        {
            m_keptCards[index] = card;
        }
        EventRouter.Global.RouteEvent(evt, card);
    }
}
