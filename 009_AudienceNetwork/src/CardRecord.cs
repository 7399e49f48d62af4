using System.Collections.Generic;

/// <summary>
/// One card a player or an opponent holds, as the server sends it.
/// </summary>
public class CardRecord
{
    private GUID m_guid;
    private CardData m_cardData;

    public CardRecord(Dictionary<string, object> json)
    {
        m_guid = new GUID((string)json["cardRecordId"]);
        m_cardData = Game.CardList.GetEntryByGuid(new GUID((string)json["cardId"]));
    }

    public GUID Guid { get { return m_guid; } }
    public CardData CardData { get { return m_cardData; } }
}
