using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICardTierKey : UIElement
{
    private const float kFadeDuration = 0.25f;

    [SerializeField] private CanvasGroup m_canvasGroup;
    [SerializeField] private Image m_cardTierImage;
    [SerializeField] private Text m_cardTierLabel;

    /// <summary>
    /// Builds the tier material name from the card's tier (tier 3 gives "T3"); either visual is
    /// skipped if its reference is unassigned.
    /// </summary>
    public void Setup(CardRecord cardRecord)
    {
        if (m_cardTierImage != null)
        {
            string materialName = string.Format("T{0}", cardRecord.CardData.Tier);
            m_cardTierImage.material = Game.ScreenManager.ScreenMaterials.GetMaterial(materialName);
        }

        if (m_cardTierLabel != null)
        {
            m_cardTierLabel.text = CardTierData.TierToRarityString(cardRecord.CardData.Tier);
        }
    }

    public void Show()
    {
        // Coroutines are started and stopped by string name so the opposite fade can be cancelled,
        // keeping two coroutines from writing alpha at once.
        StopCoroutine("DoFadeOut");
        StartCoroutine("DoFadeIn");
    }

    public void Hide()
    {
        StopCoroutine("DoFadeIn");
        StartCoroutine("DoFadeOut");
    }

    public void HideImmediate()
    {
        // Both fades must stop first, or a running one would overwrite the zero alpha on its next
        // frame.
        StopCoroutine("DoFadeIn");
        StopCoroutine("DoFadeOut");
        if (m_canvasGroup != null)
        {
            m_canvasGroup.alpha = 0f;
        }
    }

    private IEnumerator DoFadeIn()
    {
        if (m_canvasGroup != null)
        {
            // The clock restarts on every call, so the curve starts again at t=0 whatever the
            // current alpha is.
            float fadeStartTime = Time.time;
            while (m_canvasGroup.alpha < 1f)
            {
                // Elapsed time is normalised against kFadeDuration: 0.125 seconds in gives t=0.5,
                // and from 0.25 seconds on t stays clamped at 1.
                float t = Mathf.Clamp01((Time.time - fadeStartTime) / kFadeDuration);
                m_canvasGroup.alpha = CurveUtils.ApplyCurve(CurveUtils.CurveType.kCubicInOut, t);
                yield return null;
            }
        }
    }

    private IEnumerator DoFadeOut()
    {
        if (m_canvasGroup != null)
        {
            float fadeStartTime = Time.time;
            while (m_canvasGroup.alpha > 0f)
            {
                float t = Mathf.Clamp01((Time.time - fadeStartTime) / kFadeDuration);
                // Mirrors the fade-in, so alpha follows one minus the same curve.
                m_canvasGroup.alpha = 1f - CurveUtils.ApplyCurve(CurveUtils.CurveType.kCubicInOut, t);
                yield return null;
            }
        }
    }
}
