using System;
using UnityEngine;

/// <summary>
/// The game's root object, made when the game starts; it holds the game's managers.
/// </summary>
public class Game : MonoBehaviour
{
    private static Game s_instance;

    private ScreenManager m_screenManager;
    private AsyncLoadDelegate m_asyncLoadDelegate = new AsyncLoadDelegate();
    private CardList m_cardList;

    public static Game Get { get { return s_instance; } }
    public static ScreenManager ScreenManager { get { return s_instance.m_screenManager; } }
    public static AsyncLoadDelegate AsyncLoadDelegate { get { return s_instance.m_asyncLoadDelegate; } }
    public static CardList CardList { get { return s_instance.m_cardList; } }

    /// <summary>
    /// The game server's clock, in UTC.
    /// </summary>
    public static DateTime ServerTime { get { return DateTime.UtcNow; } }

    private void Awake()
    {
        s_instance = this;
        m_cardList = GoogleSheetImporter.Load<CardList>();
        m_screenManager = gameObject.AddComponent<ScreenManager>();
        gameObject.AddComponent<DebugPanel>();
        gameObject.AddComponent<DebugMemoryInfo>();
        gameObject.AddComponent<DebugAppium>();
    }
}
