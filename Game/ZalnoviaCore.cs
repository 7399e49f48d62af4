using System.Collections.Generic;
using UnityEngine;

public static class ZalnoviaCore
{
    private static Dictionary<string, string> s_texts;

    /// <summary>
    /// The text of the key from the shipped localisation sheet, formatted with the args when
    /// there are any; the key itself when the sheet has no such text.
    /// </summary>
    public static string Localise(string key, object[] args)
    {
        if (s_texts == null)
        {
            s_texts = new Dictionary<string, string>();
            List<string[]> rows = GoogleSheetImporter.ParseCsv(((TextAsset)Resources.Load("Sheets/Localisation")).text);
            for (int i = 1; i < rows.Count; i++)
            {
                s_texts[rows[i][0]] = rows[i][1];
            }
        }
        string text;
        if (!s_texts.TryGetValue(key, out text))
        {
            text = key;
        }
        return args == null ? text : string.Format(text, args);
    }
}
