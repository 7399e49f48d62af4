using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's root object, made when the game starts; it holds the game's managers.
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// What a request to the server was made for, for the server's analytics.
    /// </summary>
    public enum RequestAnalyticsContext
    {
        DailyReward,
        RewardedAd,
    }

    private static Game s_instance;
    private static Dictionary<string, object> s_requestContext;

    private IZalnoviaBackend m_backend;

    private ScreenManager m_screenManager;
    private AsyncLoadDelegate m_asyncLoadDelegate = new AsyncLoadDelegate();
    private CardList m_cardList;
    private CardUpgradeLibrary m_cardUpgradeLibrary;
    private AdsManager m_adsManager = new AdsManager();
    private TutorialManager m_tutorialManager = new TutorialManager();
    private Player m_player = new Player();

    public static Game Get { get { return s_instance; } }
    public static ScreenManager ScreenManager { get { return s_instance.m_screenManager; } }
    public static AsyncLoadDelegate AsyncLoadDelegate { get { return s_instance.m_asyncLoadDelegate; } }
    public static CardList CardList { get { return s_instance.m_cardList; } }
    public static CardUpgradeLibrary CardUpgradeLibrary { get { return s_instance.m_cardUpgradeLibrary; } }
    public static AdsManager AdsManager { get { return s_instance.m_adsManager; } }
    public static TutorialManager TutorialManager { get { return s_instance.m_tutorialManager; } }
    public static Player Player { get { return s_instance.m_player; } }

    /// <summary>
    /// The game server's clock, in UTC.
    /// </summary>
    public static DateTime ServerTime { get { return DateTime.UtcNow; } }

    private void Awake()
    {
        s_instance = this;
        m_cardList = GoogleSheetImporter.Load<CardList>();
        m_cardUpgradeLibrary = GoogleSheetImporter.Load<CardUpgradeLibrary>();
        m_screenManager = gameObject.AddComponent<ScreenManager>();
        gameObject.AddComponent<DebugPanel>();
        gameObject.AddComponent<DebugMemoryInfo>();
        gameObject.AddComponent<DebugAppium>();
        gameObject.AddComponent<DailyRewardManager>();
        gameObject.AddComponent<RewardedAdManager>();

        m_backend = gameObject.AddComponent<ZalnoviaBackend>();
        m_backend.ServerLogInSuccess += OnServerLogInSuccess;
        m_backend.LogInWithDeviceId();
    }

    /// <summary>
    /// Kept until the next request, which carries it to the server.
    /// </summary>
    public static void SetRequestContext(RequestAnalyticsContext context, string category, string label)
    {
        s_requestContext = new Dictionary<string, object>();
        s_requestContext["context"] = context.ToString();
        s_requestContext["category"] = category;
        s_requestContext["label"] = label;
    }

    /// <summary>
    /// Calls a server function; false, with no callback to come, when not logged in. There is no
    /// network screen here to show or keep hidden, so silent changes nothing.
    /// </summary>
    public bool NetworkRequest(string function, IDictionary<string, object> data, Action<IDictionary<string, object>> onSuccess, Action<int, string> onFailure, bool silent = false)
    {
        if (!m_backend.IsLoggedIn)
        {
            return false;
        }
        if (s_requestContext != null)
        {
            data["requestContext"] = s_requestContext;
            s_requestContext = null;
        }
        m_backend.Execute(function, data, onSuccess, onFailure);
        return true;
    }

    private void OnServerLogInSuccess(bool isNewPlayer)
    {
        m_backend.GetPlayerData(OnPlayerDataReceived);
    }

    private void OnPlayerDataReceived(IDictionary<string, object> playerData)
    {
        m_player.PlayerDeck.OnNetworkRefresh((List<object>)playerData["cards"]);
        m_tutorialManager.OnNetworkRefresh((Dictionary<string, object>)playerData["tutorialStories"]);
        EventRouter.Global.RouteEvent(GameEventCode.Network_ReceivedRewardedAdConfig, playerData["rewardedAd"]);
        EventRouter.Global.RouteEvent(GameEventCode.Network_ReceivedDailyRewardConfig, playerData["dailyRewardConfig"]);
        EventRouter.Global.RouteEvent(GameEventCode.Network_ReceivedDailyRewardPlayerData, playerData["dailyGift"]);
    }
}
