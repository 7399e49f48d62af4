using System;

/// <summary>
/// The worksheet column header whose values fill this field.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class GoogleFieldNameAttribute : Attribute
{
    public string Header;

    public GoogleFieldNameAttribute(string header)
    {
        Header = header;
    }
}
