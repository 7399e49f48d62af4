using System.Collections.Generic;

/// <summary>
/// A screen that ScreenManager opens and closes; what it subscribes to while open is dropped when
/// it has transitioned out.
/// </summary>
public class ScreenBase : UIElement
{
    protected List<RouterSubscription> m_eventSubscriptions = new List<RouterSubscription>();

    public virtual void OnWillTransitionIn()
    {
    }

    public virtual void OnHasTransitionedOut()
    {
        foreach (RouterSubscription subscription in m_eventSubscriptions)
        {
            subscription.Dispose();
        }
        m_eventSubscriptions.Clear();
    }
}
