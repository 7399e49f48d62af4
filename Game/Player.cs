/// <summary>
/// The player of this game.
/// </summary>
public class Player
{
    private PlayerDeck m_playerDeck = new PlayerDeck();

    public PlayerDeck PlayerDeck { get { return m_playerDeck; } }
}
