using System.Collections.Generic;

/// <summary>
/// A player's progress up the ladder, as the server sends it.
/// </summary>
public class LadderPlayerData
{
	private int m_numOpponentsBeaten;

	public void OnNetworkRefresh( Dictionary<string, object> json )
	{
		m_numOpponentsBeaten = (int)(long)json["numOpponentsBeaten"];
	}

	public int NumOpponentsBeaten { get { return m_numOpponentsBeaten; } }
}
