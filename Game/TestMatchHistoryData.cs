/// <summary>
/// Plain data holder for one match-history row: a user GUID, a social id and display name, a
/// finishing position and a score, each exposed through a get/set property backed by a private
/// field.
/// </summary>
public class TestMatchHistoryData
{
    private Framework.Types.GUID userId;
    private string socialId;
    private string socialName;
    private int position;
    private int score;

    public TestMatchHistoryData() { }
    public Framework.Types.GUID UserId { get { return userId; } set { userId = value; } } 
    public string SocialId { get { return socialId; } set { socialId = value; } }
    public string SocialName { get { return socialName; } set { socialName = value; } }
    public int Position { get { return position; } set { position = value; } }
    public int Score { get { return score; } set { score = value; } }
}
