/*
 * Stores five raw opponent card entries from a JSON list and converts them into CardRecord objects
 * on the first read of Cards, then returns that cached array.
 */
using System.Collections.Generic;

public class LadderOpponentData
{
	private CardRecord[] m_cards = null;
	private object[] m_rawCards = new object[5];

	public LadderOpponentData(List<object> json)
	{
		for (int i = 0; i < 5; i++)
		{
			m_rawCards[i] = json[i];
		}
	}

	public CardRecord[] Cards
	{
		get
		{
			if (m_cards == null)
			{
				m_cards = new CardRecord[5];
				for (int i = 0; i < 5; i++)
				{
					m_cards[i] = new CardRecord(m_rawCards[i] as Dictionary<string, object>);
				}
			}

			return m_cards;
		}
	}
}
