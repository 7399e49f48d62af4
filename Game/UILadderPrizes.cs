using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a prize: its type and its value.
/// </summary>
public class UILadderPrizes : UIElement
{
    [SerializeField]
    private Text m_typeLabel;
    [SerializeField]
    private Text m_valueLabel;

    /// <summary>
    /// A mystery gift has no prize to show, so null shows nothing.
    /// </summary>
    public void DisplayPrize(LadderPrize prize)
    {
        m_typeLabel.text = prize == null ? string.Empty : prize.Type.ToString();
        m_valueLabel.text = prize == null ? string.Empty : prize.GetPrizeValueAsString();
    }
}
