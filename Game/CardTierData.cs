/*
 * Maps a card tier number to its rarity text, parsing the CardTiers sheet on the first call and
 * reusing the cached map for every later call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rarity of each card tier, from the CardTiers worksheet.
/// </summary>
public static class CardTierData
{
    private static Dictionary<int, string> s_rarities;

    public static string TierToRarityString(int tier)
    {
        if (s_rarities == null)
        {
            s_rarities = new Dictionary<int, string>();
            List<string[]> rows = GoogleSheetImporter.ParseCsv(((TextAsset)Resources.Load("Sheets/CardTiers")).text);
            // Row 0 is the header row, so reading starts at 1; a repeated tier overwrites the
            // earlier row's rarity.
            for (int i = 1; i < rows.Count; i++)
            {
                s_rarities[int.Parse(rows[i][0])] = rows[i][1];
            }
        }
        string rarity;
        // A tier missing from the sheet gives an empty string.
        return s_rarities.TryGetValue(tier, out rarity) ? rarity : string.Empty;
    }
}
