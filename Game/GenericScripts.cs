using UnityEngine;

public class UsableArrayAttribute : PropertyAttribute
{

}

/// <summary>
/// Allows associating fields or properties with a EventRouter event trigger.
/// </summary>
public class EventReactionAttribute : PropertyAttribute
{
    /// <summary>
    /// Name of a member used by the event reaction; left null when the parameterless constructor is
    /// used.
    /// </summary>
    public string typeMember;

    public EventReactionAttribute()
    {
        typeMember = null;
    }

    public EventReactionAttribute( string _typeMember )
    {
        typeMember = _typeMember;
    }
}

/// <summary>
/// Allows to test the event at the inspector by pressing a button.
/// </summary>
public class TestEventInEditorAttribute : PropertyAttribute
{

}
