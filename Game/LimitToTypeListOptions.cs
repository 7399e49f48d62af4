/// <summary>
/// Set to use when you need to filter the list of references of a ListGUI.
/// </summary>
public enum LimitToTypeListOptions
{
    /// <summary>Limit the list reference to only these types.</summary>
    SpecifiedOnly,
    /// <summary>Limit the list reference to these types and all their derived classes.</summary>
    SpecifiedAndDerived,
}
