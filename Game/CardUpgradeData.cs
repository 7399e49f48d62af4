using System;
using UnityEngine;

/// <summary>
/// One step of a part's upgrade path, from the CardUpgrades worksheet: the cost of reaching that
/// stage and sub-stage.
/// </summary>
[Serializable]
public class CardUpgradeData
{
    public enum Type
    {
        Engine,
        Weight,
        Chassis,
        Gearing,
    }

    [GoogleFieldName("Part")]
    [SerializeField]
    private string m_part;

    [GoogleFieldName("Stage")]
    [SerializeField]
    private int m_stage;

    [GoogleFieldName("Sub Stage")]
    [SerializeField]
    private int m_subStage;

    [GoogleFieldName("Cost")]
    [SerializeField]
    private int m_cost;

    public Type Part { get { return (Type)Enum.Parse(typeof(Type), m_part); } }
    public int Stage { get { return m_stage; } }
    public int SubStage { get { return m_subStage; } }
    public int Cost { get { return m_cost; } }
}
