/// <summary>
/// A prize won in a match, a ladder or a daily gift.
/// </summary>
public class MatchPrizeData
{
    /// <summary>
    /// The numbers the server sends as prizeType.
    /// </summary>
    public enum PrizeType
    {
        XP = 0,
        Cash = 1,
        Gold = 2,
        Card = 3,
        CardPack = 4,
        GroupCard = 5,
        RaceQuota = 6,
        GarageSlots = 7,
    }
}
