using System;
using System.Collections.Generic;

/// <summary>
/// Routes events, keyed by enum value or by string, to the handlers subscribed under that key.
/// </summary>
public class EventRouter
{
    public delegate void EventHandler(Enum evt, object parameter);

    private static EventRouter s_global = new EventRouter();

    private Dictionary<object, List<EventHandler>> m_handlers = new Dictionary<object, List<EventHandler>>();

    public static EventRouter Global { get { return s_global; } }

    public RouterSubscription Subscribe(EventHandler handler, object eventKey)
    {
        List<EventHandler> handlers;
        if (!m_handlers.TryGetValue(eventKey, out handlers))
        {
            handlers = new List<EventHandler>();
            m_handlers[eventKey] = handlers;
        }
        handlers.Add(handler);
        return new RouterSubscription(delegate { handlers.Remove(handler); });
    }

    public RouterSubscription Subscribe(Action handler, object eventKey)
    {
        return Subscribe(delegate(Enum evt, object parameter) { handler(); }, eventKey);
    }

    public void RouteEvent(Enum evt, object parameter = null)
    {
        Route(evt, evt, parameter);
    }

    /// <summary>
    /// Handlers of a string event receive no enum.
    /// </summary>
    public void RouteEvent(string evt, object parameter = null)
    {
        Route(evt, null, parameter);
    }

    private void Route(object eventKey, Enum evt, object parameter)
    {
        List<EventHandler> handlers;
        if (m_handlers.TryGetValue(eventKey, out handlers))
        {
            // A handler may subscribe or unsubscribe while the event is routed.
            foreach (EventHandler handler in handlers.ToArray())
            {
                handler(evt, parameter);
            }
        }
    }
}
