using System.Globalization;
using UnityEngine;

/// <summary>
/// A colour written as hex "RRGGBBAA", as the sheets and the UI give it.
/// </summary>
public struct ColorHex
{
    private Color m_color;

    public ColorHex(string hex)
    {
        uint rgba = uint.Parse(hex, NumberStyles.HexNumber);
        m_color = new Color((rgba >> 24) / 255f, ((rgba >> 16) & 0xff) / 255f, ((rgba >> 8) & 0xff) / 255f, (rgba & 0xff) / 255f);
    }

    public static implicit operator Color(ColorHex hex)
    {
        return hex.m_color;
    }
}
