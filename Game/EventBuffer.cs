using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Queues events to only be sent to the EventRouter during Update or LateUpdate.
/// This way you can send events from Unity method like OnCollisionEnter or 
/// other that don't work well with most events.
/// </summary>
public class EventBuffer : MonoBehaviour
{
    /// <summary>
    /// An event that is to be routed
    /// </summary>
    private class RoutedEvent
    {
        public object parameter;
    }

    /// <summary>
    /// Routed with a string as key
    /// </summary>
    private class RoutedStringEvent : RoutedEvent
    {
        public System.String eventType;

        public RoutedStringEvent( System.String _eventType, object _parameter )
        {
            eventType = _eventType;
            parameter = _parameter;
        }
    }

    /// <summary>
    /// Routed with an enum as key
    /// </summary>
    private class RoutedEnumEvent : RoutedEvent
    {
        public System.Enum eventType;

        public RoutedEnumEvent( System.Enum _eventType, object _parameter )
        {
            eventType = _eventType;
            parameter = _parameter;
        }
    }

    /// <summary>
    /// Both flags may be set; the queue is then drained in Update and whatever gets queued after
    /// that is sent in LateUpdate of the same frame.
    /// </summary>
    public bool routeOnUpdate = false;
    public bool routeOnLateUpdate = true;

    /// <summary>
    /// Events are sent in the order they were queued, whatever their key type.
    /// </summary>
    private Queue<RoutedEvent> m_eventQueue = new Queue<RoutedEvent>();

    /// <summary>
    /// Queue an event to be sent at the next Update or LateUpdate tick
    /// </summary>
    /// <param name="eventType">The event to be routed (string key)</param>
    /// <param name="parameter">Additional parameter(s)</param>
    public void BufferEvent( string eventType, object parameter )
    {
        m_eventQueue.Enqueue( new RoutedStringEvent( eventType, parameter ) );
    }

    /// <summary>
    /// Queue an event to be sent at the next Update or LateUpdate tick
    /// </summary>
    /// <param name="eventType">The event to be routed (enum key)</param>
    /// <param name="parameter">Additional parameter(s)</param>
    public void BufferEvent( Enum eventType, object parameter )
    {
        m_eventQueue.Enqueue( new RoutedEnumEvent( eventType, parameter ) );
    }

    /// <summary>
    /// Sends all the queued events
    /// </summary>
    private void SendEvents()
    {
        // Loops until the queue is empty, so an event queued by a handler during routing is sent
        // in this same pass, not on the next tick.
        while ( m_eventQueue.Count != 0 )
        {
            RoutedEvent _event = m_eventQueue.Dequeue( );

            RoutedStringEvent stringEvent = _event as RoutedStringEvent;

            if ( stringEvent != null )
            {
                EventRouter.Global.RouteEvent( stringEvent.eventType, stringEvent.parameter );
            }

            // A queued entry is only ever one of the two subclasses, so exactly one of these casts
            // succeeds.
            RoutedEnumEvent enumEvent = _event as RoutedEnumEvent;

            if ( enumEvent != null )
            {
                EventRouter.Global.RouteEvent( enumEvent.eventType, enumEvent.parameter );
            }
        }
    }

    /// <summary>
    /// If neither flag is set, nothing is ever sent and the queue keeps growing.
    /// </summary>
    private void Update()
    {
        if ( routeOnUpdate )
        {
            SendEvents( );
        }
    }

    private void LateUpdate()
    {
        if ( routeOnLateUpdate )
        {
            SendEvents( );
        }
    }
}
