/*
 * Switches among three groups of test objects from a dropdown, remembers the choice in
 * PlayerPrefs, and pushes saved pitch and reverb settings onto the engine audio. When enabled, and
 * after every menu change, it walks each child of the audio roots. It reads the pitches the pitch
 * tool saves under the same key format and falls back to the constants table when none are saved.
 * Delay and wet are read from the keys the reverb tool writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEngineMenuTool : MonoBehaviour
{
    private const string k_prefKey = "TestEngineMenu";
    private const string k_pitchKey = "TestPitchV8";
    private const string k_reverbKey = "TestReverbV8";
    private const string k_delayKey = "TestDelayV8";

    [SerializeField] private Dropdown m_dropdown = null;
    [SerializeField] private GameObject[] m_block1 = null;
    [SerializeField] private GameObject[] m_block2 = null;
    [SerializeField] private GameObject[] m_block3 = null;
    [SerializeField] private EngineAudio m_engineAudio = null;
    [SerializeField] private Transform[] m_audioRootObjects = null;

    private void OnEnable()
    {
        RefreshEngineSettings();
    }

    private void Start()
    {
        // Restores the last saved menu index, which is 0 when none is saved, and applies it
        // through the same path as a user selection.
        m_dropdown.value = PlayerPrefs.GetInt(k_prefKey, 0);
        OnMenuSet(m_dropdown.value);
    }

    public void OnMenuSet(int index)
    {
        switch (index) {
            case 0:
                {
                    SetArrActive(m_block2, false);
                    SetArrActive(m_block3, false);
                    SetArrActive(m_block1, true);

                    break;
                }

            case 1:
                {
                    SetArrActive(m_block1, false);
                    SetArrActive(m_block3, false);
                    SetArrActive(m_block2, true);

                    break;
                }

            case 2:
                {
                    SetArrActive(m_block1, false);
                    SetArrActive(m_block2, false);
                    SetArrActive(m_block3, true);

                    break;
                }
        }

        // The index is saved for whatever value arrives, and the engine settings are refreshed
        // after every selection.
        PlayerPrefs.SetInt(k_prefKey, index);
        PlayerPrefs.Save();

        RefreshEngineSettings();
    }

    private void RefreshEngineSettings()
    {
        for (int i = 0; i < m_audioRootObjects.Length; i++) {
            for (int j = 0; j < m_audioRootObjects[i].childCount; j++) {
                DampedAudioSource audioSource = m_audioRootObjects[i].GetChild(j).GetComponent<DampedAudioSource>();
                if (audioSource != null) {
                    float pitch = 1.0f;
                    // Child 0 of each root keeps pitch 1. Child j uses column j-1, so root 0's
                    // third child reads key "TestPitchV80_1" with default 0.85.
                    int index = (j - 1);

                    if (index >= 0) {
                        pitch = PlayerPrefs.GetFloat(k_pitchKey + i + "_" + index, EngineAudioTestConstants.m_defaultPitches[i, index]);
                    }

                    audioSource.MinPitch = pitch;

                    // Only root 1 gets a per-column maximum pitch, taken from row 3 of the table;
                    // for example, column 0 gives 1.02.
                    if (i == 1 && index >= 0) {
                        audioSource.MaxPitch = EngineAudioTestConstants.m_defaultPitches[3, index];
                    }
                    else {
                        audioSource.MaxPitch = 1.0f;
                    }
                }
            }
        }

        if (m_engineAudio != null)
        {
            m_engineAudio.Delay = PlayerPrefs.GetFloat(k_delayKey, EngineAudioTestConstants.m_defaultDelay);
            m_engineAudio.WetFactor = PlayerPrefs.GetFloat(k_reverbKey, EngineAudioTestConstants.m_defaultWet);
        }
    }

    private void SetArrActive(GameObject[] objArr, bool state)
    {
        for (int i = 0; i < objArr.Length; i++) {
            objArr[i].SetActive(state);
        }
    }
}
