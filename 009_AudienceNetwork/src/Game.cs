using UnityEngine;

/// <summary>
/// The game's root object, made when the game starts; it holds the game's managers.
/// </summary>
public class Game : MonoBehaviour
{
    private static Game s_instance;

    private ScreenManager m_screenManager;
    private AsyncLoadDelegate m_asyncLoadDelegate = new AsyncLoadDelegate();

    public static Game Get { get { return s_instance; } }
    public static ScreenManager ScreenManager { get { return s_instance.m_screenManager; } }
    public static AsyncLoadDelegate AsyncLoadDelegate { get { return s_instance.m_asyncLoadDelegate; } }

    private void Awake()
    {
        s_instance = this;
        m_screenManager = gameObject.AddComponent<ScreenManager>();
        gameObject.AddComponent<DebugPanel>();
        gameObject.AddComponent<DebugMemoryInfo>();
        gameObject.AddComponent<DebugAppium>();
    }
}
