using UnityEngine;

/// <summary>
/// A behaviour of which the game has one at a time; it exists from Awake until it is destroyed.
/// </summary>
public class ZalnoviaSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_instance;

    public static bool Exists { get { return s_instance; } }
    public static T Instance { get { return s_instance; } }

    protected virtual void Awake()
    {
        s_instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (s_instance == this)
        {
            s_instance = null;
        }
    }
}
