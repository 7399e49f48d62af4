using System;

/// <summary>
/// Marks the method (header, value) that receives every column with no field of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class GoogleDefaultColumnAttribute : Attribute
{
}
