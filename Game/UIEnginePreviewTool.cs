/*
 * Controls a stereo preview of two groups of audio sources. Split pans the groups to opposite
 * sides, combine centres them, and swap exchanges sides. It also clears all saved preferences and
 * reloads the scene, shows the RPM value, and nudges the engine's Rpm. Refresh keeps the swap
 * button, the button label and the spectrum in step with the split state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIEnginePreviewTool : MonoBehaviour
{
    [SerializeField] private EngineAudio m_engineAudio = null;
    [SerializeField] private Transform[] m_audioSources = null;
    [SerializeField] private Button m_swapButton = null;
    [SerializeField] private Text m_splitButtonText = null;
    [SerializeField] private Text m_rpmText = null;
    [SerializeField] private AudioClipSpectrum m_splitSpectrum = null;

    /// <summary>
    /// Start only calls Refresh, so the pans stay as they are until the first split or swap press.
    /// </summary>
    private bool m_isSplit = true;
    private bool m_isSwapped = true;

    private void Start()
    {
        Refresh();
    }

    public void OnResetAllButton()
    {
        // This erases the saved pitch, delay, wet and menu values; the scene reload then lets each
        // tool read the defaults again.
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void OnSplitCombineButton()
    {
        m_isSplit = !m_isSplit;

        if (m_isSplit)
        {
            SetPan(m_isSwapped ? -1.0f : 1.0f);
        }
        else
        {
            SetPan(0.0f);
        }
    }

    public void OnSwap()
    {
        // Refresh leaves the swap button non-interactable while combined.
        m_isSwapped = !m_isSwapped;

        SetPan(m_isSwapped ? -1.0f : 1.0f);
    }

    public void OnRPMChanged(float amount)
    {
        m_rpmText.text = "RPM: " + amount.ToString("#0.00");
    }

    public void OnAudioToggled()
    {
        m_engineAudio.Rpm = m_engineAudio.Rpm + 0.001f;
    }

    private void SetPan(float amount)
    {
        // Only the first two groups are panned; with fewer than two groups no pan changes, but the
        // UI still refreshes.
        if (m_audioSources.Length >= 2)
        {
            for (int i = 0; i < 2; i++)
            {
                // Group 0 gets +amount and group 1 gets -amount, so swapped (-1) puts group 0 on
                // the left and group 1 on the right.
                float dir = i == 0 ? 1.0f : -1.0f;

                for (int j = 0; j < m_audioSources[i].childCount; j++)
                {
                    AudioSource src = m_audioSources[i].GetChild(j).GetComponent<AudioSource>();

                    if (src != null)
                    {
                        src.panStereo = dir * amount;
                    }
                }
            }
        }

        Refresh();
    }

    private void Refresh()
    {
        m_swapButton.interactable = m_isSplit;
        m_splitButtonText.text = m_isSplit ? "Combine (Mono)" : "Split";
        m_splitSpectrum.enabled = m_isSplit;
    }
}
