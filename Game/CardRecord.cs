using System.Collections.Generic;

/// <summary>
/// One card a player or an opponent holds, as the server sends it, with the upgrade level of each
/// part.
/// </summary>
public class CardRecord
{
    public enum CardServerState
    {
        kKept = 1,
    }

    /// <summary>
    /// A part's upgrade level: stage (from 1 on the server) and sub-stage.
    /// </summary>
    public class UpgradeData
    {
        private CardUpgradeData.Type m_type;
        private int m_major;
        private int m_minor;

        public UpgradeData(CardUpgradeData.Type type, int major, int minor)
        {
            m_type = type;
            m_major = major;
            m_minor = minor;
        }

        public int Major { get { return m_major; } }
        public int Minor { get { return m_minor; } }
        public int StageIndex { get { return m_major - 1; } }
        public int SubStageIndex { get { return m_minor; } }

        public string DisplayString()
        {
            return string.Format("{0} {1}.{2}", m_type, m_major, m_minor);
        }

        /// <summary>
        /// The next sub-stage of the same stage, else the first of the next stage; null past the
        /// last step of the upgrade library.
        /// </summary>
        public static UpgradeData GetNextUpgradeData(UpgradeData current, CardRecord card)
        {
            if (Game.CardUpgradeLibrary.GetUpgrade(current.m_type, current.m_major, current.m_minor + 1) != null)
            {
                return new UpgradeData(current.m_type, current.m_major, current.m_minor + 1);
            }
            if (Game.CardUpgradeLibrary.GetUpgrade(current.m_type, current.m_major + 1, 0) != null)
            {
                return new UpgradeData(current.m_type, current.m_major + 1, 0);
            }
            return null;
        }
    }

    private GUID m_guid;
    private CardData m_cardData;
    private Dictionary<CardUpgradeData.Type, UpgradeData> m_upgrades = new Dictionary<CardUpgradeData.Type, UpgradeData>();
    private CardServerState m_serverState;
    private int m_racesTilService;
    private bool m_fuseRequested;
    private int m_challengesPlayed;

    public CardRecord(Dictionary<string, object> json)
    {
        m_guid = new GUID((string)json["cardRecordId"]);
        m_cardData = Game.CardList.GetEntryByGuid(new GUID((string)json["cardId"]));
        foreach (CardUpgradeData.Type type in System.Enum.GetValues(typeof(CardUpgradeData.Type)))
        {
            string part = type.ToString().ToLower();
            m_upgrades[type] = new UpgradeData(type, (int)Read(json, part + "Major", 1), (int)Read(json, part + "Minor", 0));
        }
        m_serverState = (CardServerState)Read(json, "state", 0);
        m_racesTilService = (int)Read(json, "racesTilService", 0);
        m_fuseRequested = Read(json, "fusing", 0) != 0;
        m_challengesPlayed = (int)(Read(json, "cardWins", 0) + Read(json, "cardLosses", 0) + Read(json, "cardDraws", 0));
    }

    private static long Read(Dictionary<string, object> json, string key, long defaultValue)
    {
        object value;
        return json.TryGetValue(key, out value) ? (long)value : defaultValue;
    }

    public GUID Guid { get { return m_guid; } }
    public CardData CardData { get { return m_cardData; } }
    public CardServerState ServerState { get { return m_serverState; } }

    /// <summary>
    /// A card that has run all its races until service must be serviced before it races again.
    /// </summary>
    public bool RequiresService { get { return m_racesTilService <= 0; } }

    public bool FuseRequested { get { return m_fuseRequested; } }
    public int ChallengesPlayed { get { return m_challengesPlayed; } }

    /// <summary>
    /// True once any part is past its first level.
    /// </summary>
    public bool IsUpgraded
    {
        get
        {
            foreach (UpgradeData upgrade in m_upgrades.Values)
            {
                if (upgrade.StageIndex > 0 || upgrade.SubStageIndex > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public UpgradeData GetUpgradeData(CardUpgradeData.Type type)
    {
        return m_upgrades[type];
    }

    public bool CanUpgrade(CardUpgradeData.Type type)
    {
        return UpgradeData.GetNextUpgradeData(m_upgrades[type], this) != null;
    }

    /// <summary>
    /// 0 when the part can't be upgraded further.
    /// </summary>
    public int GetNextUpgradeCost(CardUpgradeData.Type type)
    {
        UpgradeData next = UpgradeData.GetNextUpgradeData(m_upgrades[type], this);
        return next == null ? 0 : Game.CardUpgradeLibrary.GetUpgrade(type, next.Major, next.Minor).Cost;
    }
}
