/*
 * Shows the delay and wet slider values and saves them to PlayerPrefs keys, which the menu tool
 * reads into EngineAudio. On Start it loads the saved values, or the defaults, into the sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEngineReverbTool : MonoBehaviour
{
    private const string k_reverbKey = "TestReverbV8";
    private const string k_delayKey = "TestDelayV8";

    [SerializeField] private Slider m_delaySlider = null;
    [SerializeField] private Slider m_wetSlider = null;
    [SerializeField] private Text m_delayText = null;
    [SerializeField] private Text m_wetText = null;

    private void Start()
    {
        m_delaySlider.value = PlayerPrefs.GetFloat(k_delayKey, EngineAudioTestConstants.m_defaultDelay);
        m_wetSlider.value = PlayerPrefs.GetFloat(k_reverbKey, EngineAudioTestConstants.m_defaultWet);
    }

    public void OnSetDelay(float amount)
    {
        // Each change is saved immediately with the same key the menu tool reads.
        m_delayText.text = "Delay: " + amount.ToString("#0.00");
        PlayerPrefs.SetFloat(k_delayKey, amount);
        PlayerPrefs.Save();
    }

    public void OnSetWet(float amount)
    {
        m_wetText.text = "Wet: " + amount.ToString("#0.00");
        PlayerPrefs.SetFloat(k_reverbKey, amount);
        PlayerPrefs.Save();
    }
}
