using System;

/// <summary>
/// One handler's subscription to the EventRouter; disposing it unsubscribes.
/// </summary>
public class RouterSubscription : IDisposable
{
    private Action m_unsubscribe;

    public RouterSubscription(Action unsubscribe)
    {
        m_unsubscribe = unsubscribe;
    }

    public void Dispose()
    {
        if (m_unsubscribe != null)
        {
            m_unsubscribe();
            m_unsubscribe = null;
        }
    }
}
