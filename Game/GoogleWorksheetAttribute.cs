using System;

/// <summary>
/// Names the Google worksheet a list is imported from and the type of its rows.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class GoogleWorksheetAttribute : Attribute
{
    public string WorksheetName;
    public Type EntryType;

    public GoogleWorksheetAttribute(string worksheetName, Type entryType)
    {
        WorksheetName = worksheetName;
        EntryType = entryType;
    }
}
