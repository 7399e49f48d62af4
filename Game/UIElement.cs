using System;
using UnityEngine;

/// <summary>
/// Base of the game's UI behaviours: set up in AwakeCallback, refreshed on Screen_RefreshContent.
/// </summary>
public class UIElement : MonoBehaviour
{
    private RouterSubscription m_refreshSubscription;

    private void Awake()
    {
        m_refreshSubscription = EventRouter.Global.Subscribe(OnRefreshContentEvent, UIEventCode.Screen_RefreshContent);
        AwakeCallback();
    }

    protected virtual void OnDestroy()
    {
        m_refreshSubscription.Dispose();
    }

    public virtual void AwakeCallback()
    {
    }

    public virtual void OnRefreshContent(object parameter)
    {
    }

    private void OnRefreshContentEvent(Enum evt, object parameter)
    {
        OnRefreshContent(parameter);
    }
}
