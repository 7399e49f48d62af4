using System;
using UnityEngine;

/// <summary>
/// Loads the game's resources for its scripts and hands each to a callback.
/// </summary>
public class AsyncLoadDelegate
{
    /// <summary>
    /// Everything ships in Resources here, so the load is done before this returns, whether asked
    /// for asynchronously or not.
    /// </summary>
    public void LoadResource(string resourceName, bool loadAsync, Action<UnityEngine.Object> onLoaded, bool unloadAfterCallback)
    {
        onLoaded(Resources.Load(resourceName));
    }
}
