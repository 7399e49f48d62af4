using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every upgrade step of every part, from the CardUpgrades worksheet.
/// </summary>
[GoogleWorksheet("CardUpgrades", typeof(CardUpgradeData))]
public class CardUpgradeLibrary : ScriptableObject, IGoogleWorksheet
{
    [SerializeField]
    private CardUpgradeData[] m_upgrades;

    public void SetEntries(IEnumerable entries)
    {
        m_upgrades = entries.Cast<CardUpgradeData>().ToArray();
    }

    /// <summary>
    /// Null when the part has no such step.
    /// </summary>
    public CardUpgradeData GetUpgrade(CardUpgradeData.Type part, int stage, int subStage)
    {
        return m_upgrades.FirstOrDefault(u => u.Part == part && u.Stage == stage && u.SubStage == subStage);
    }
}
