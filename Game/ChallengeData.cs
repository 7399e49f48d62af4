/// <summary>
/// A challenge whose track a screen loads.
/// </summary>
public class ChallengeData
{
}
