/*
 * Holds one imported card row: GoogleSheetImporter fills the three private fields by matching each
 * column header to a field's GoogleFieldName, and the properties only read them back.
 */
using System;
using UnityEngine;

/// <summary>
/// One card of the card list worksheet.
/// </summary>
[Serializable]
public class CardData
{
    [GoogleFieldName("GUID")]
    [SerializeField]
    private GUID m_guid;

    [GoogleFieldName("Model")]
    [SerializeField]
    private string m_model;

    [GoogleFieldName("Tier")]
    [SerializeField]
    private int m_tier;

    public GUID Guid { get { return m_guid; } }
    public string Model { get { return m_model; } }
    public int Tier { get { return m_tier; } }
}
