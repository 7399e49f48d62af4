/*
 * Turns CSV text into worksheet entries by reflection. Load reads the worksheet name from the
 * type's GoogleWorksheet attribute, loads the matching text asset and passes its text to Import.
 * Import parses rows with ParseCsv and creates one entry of the attribute's EntryType per data
 * row. Each cell goes either into the field FindField matches by header, after Convert, or to the
 * entry's default-column method. The finished list is handed over through SetEntries, and only
 * then is OnAfterDeserialize called, if the worksheet implements it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Imports a Google worksheet, exported as CSV with a header row, into the list that names it:
/// one entry per row, each column to the field with its header's name and every other column to
/// the entry's [GoogleDefaultColumn] method.
/// </summary>
public static class GoogleSheetImporter
{
    /// <summary>
    /// Public and non-public instance members both count, so private serialized fields and a
    /// private default-column method are found.
    /// </summary>
    private const BindingFlags kInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Imports the worksheet shipped as Resources/Sheets/{worksheet name}.csv.
    /// </summary>
    public static T Load<T>() where T : ScriptableObject, IGoogleWorksheet, new()
    {
        GoogleWorksheetAttribute sheet = (GoogleWorksheetAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(GoogleWorksheetAttribute));
        T worksheet = ScriptableObject.CreateInstance<T>();
        Import(worksheet, ((TextAsset)Resources.Load("Sheets/" + sheet.WorksheetName)).text);
        return worksheet;
    }

    public static void Import(IGoogleWorksheet worksheet, string csv)
    {
        GoogleWorksheetAttribute sheet = (GoogleWorksheetAttribute)Attribute.GetCustomAttribute(worksheet.GetType(), typeof(GoogleWorksheetAttribute));
        List<string[]> rows = ParseCsv(csv);
        // Empty text parses to no rows, so this index throws.
        string[] headers = rows[0];
        MethodInfo defaultColumn = null;
        // If several methods carry the attribute, the last one GetMethods lists is used.
        foreach (MethodInfo method in sheet.EntryType.GetMethods(kInstance))
        {
            if (method.IsDefined(typeof(GoogleDefaultColumnAttribute), false))
            {
                defaultColumn = method;
            }
        }

        List<object> entries = new List<object>();
        for (int row = 1; row < rows.Count; row++)
        {
            // The true argument lets an entry type that has only a non-public parameterless
            // constructor still be created.
            object entry = Activator.CreateInstance(sheet.EntryType, true);
            // A row shorter than the header leaves its missing fields at their defaults, and cells
            // past the header count are ignored.
            for (int column = 0; column < headers.Length && column < rows[row].Length; column++)
            {
                FieldInfo field = FindField(sheet.EntryType, headers[column]);
                if (field != null)
                {
                    field.SetValue(entry, Convert(rows[row][column], field.FieldType));
                }
                else if (defaultColumn != null)
                {
                    defaultColumn.Invoke(entry, new object[] { headers[column], rows[row][column] });
                }
            }
            entries.Add(entry);
        }
        worksheet.SetEntries(entries);

        // As the imported asset is loaded, its runtime data is built.
        ISerializationCallbackReceiver receiver = worksheet as ISerializationCallbackReceiver;
        if (receiver != null)
        {
            receiver.OnAfterDeserialize();
        }
    }

    /// <summary>
    /// Rows of CSV text; a quoted value may hold commas, line breaks and doubled quotes.
    /// </summary>
    public static List<string[]> ParseCsv(string csv)
    {
        List<string[]> rows = new List<string[]>();
        List<string> row = new List<string>();
        StringBuilder value = new StringBuilder();
        bool quoted = false;
        // Trace: the line a,"b,""c""" followed by CR LF gives the row ["a", "b,\"c\""]; a quoted
        // comma stays literal and each doubled quote becomes one quote.
        for (int i = 0; i < csv.Length; i++)
        {
            char c = csv[i];
            if (quoted)
            {
                // The second quote of a doubled pair is skipped through i++ so it does not close
                // the quoted value.
                if (c == '"' && i + 1 < csv.Length && csv[i + 1] == '"')
                {
                    value.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    // Inside quotes every other character is kept, including commas, CR and LF, so
                    // one value can span lines.
                    value.Append(c);
                }
            }
            else if (c == '"')
            {
                // A quote opens quoting even in the middle of a value, so the text a"b"c reads as
                // abc.
                quoted = true;
            }
            else if (c == ',')
            {
                row.Add(value.ToString());
                value.Clear();
            }
            else if (c == '\n')
            {
                row.Add(value.ToString());
                value.Clear();
                rows.Add(row.ToArray());
                row.Clear();
            }
            else if (c != '\r')
            {
                value.Append(c);
            }
        }
        // Text that ends with a newline adds no empty last row, while a last line without a
        // newline is still kept.
        if (value.Length > 0 || row.Count > 0)
        {
            row.Add(value.ToString());
            rows.Add(row.ToArray());
        }
        return rows;
    }

    private static FieldInfo FindField(Type type, string header)
    {
        foreach (FieldInfo field in type.GetFields(kInstance))
        {
            GoogleFieldNameAttribute name = (GoogleFieldNameAttribute)Attribute.GetCustomAttribute(field, typeof(GoogleFieldNameAttribute));
            // The header match is exact and case-sensitive, and the first matching field is
            // returned.
            if (name != null && name.Header == header)
            {
                return field;
            }
        }
        return null;
    }

    /// <summary>
    /// Only int, bool and GUID are converted; any other field type gets the raw string, and
    /// FieldInfo.SetValue throws if the field cannot hold a string.
    /// </summary>
    private static object Convert(string value, Type type)
    {
        if (type == typeof(int))
        {
            // The invariant culture makes parsing the same on every device locale; an empty or
            // non-numeric cell throws FormatException.
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
        if (type == typeof(bool))
        {
            // bool.Parse accepts True or False in any letter case with surrounding spaces; 1, 0 or
            // yes throws.
            return bool.Parse(value);
        }
        if (type == typeof(GUID))
        {
            return new GUID(value);
        }
        return value;
    }
}
