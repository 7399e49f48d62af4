/*
 * Plays two neighbouring clips from one of three clip sets together, so the second clip's pitch
 * can be tuned against the first. It can also save a pitch for each clip type and index. Choosing
 * a type picks the clip array and its selection glow, then replays the current index. Each index
 * plays clips index and index+1, then loads the saved or default pitch into the pitch slider.
 * OnSetPitch writes the slider value back under the current type and index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEnginePitchTool : MonoBehaviour
{
    private const string k_prefKey = "TestPitchV8";

    [SerializeField] private AudioSource m_audio1 = null;
    [SerializeField] private AudioSource m_audio2 = null;
    [SerializeField] private AudioClip[] m_onClips = null;
    [SerializeField] private AudioClip[] m_offClips = null;
    [SerializeField] private AudioClip[] m_ambClips = null;
    [SerializeField] private Text m_pitchText = null;
    [SerializeField] private Text m_clipText = null;
    [SerializeField] private Text m_clipName1 = null;
    [SerializeField] private Text m_clipName2 = null;
    [SerializeField] private Slider m_pitchSlider = null;
    [SerializeField] private Slider m_clipSlider = null;
    [SerializeField] private Image[] m_selectionGlows = null;

    private AudioClip[] m_targetClips = null;
    private int m_clipIndex = 0;
    private int m_clipType = 0;

    private void Start()
    {
        OnSetClipType(0);
    }

    public void OnPitchChanged(float pitch)
    {
        m_audio2.pitch = pitch;
        m_pitchText.text = "Pitch: " + pitch.ToString("#0.00");
    }

    public void OnSetClipType(int clipType)
    {
        m_clipType = clipType;

        switch (clipType)
        {
                case 0:
                    {
                        m_targetClips = m_onClips;

                        break;
                    }

                case 1:
                    {
                        m_targetClips = m_offClips;

                        break;
                    }

                case 2:
                    {
                        m_targetClips = m_ambClips;

                        break;
                    }
        }

        for (int i = 0; i < m_selectionGlows.Length; i++)
        {
            m_selectionGlows[i].enabled = (i == clipType);
        }

        // The slider maximum is Length-2 so that index+1 stays inside the array; six clips give a
        // maximum of 4, whose pair is clips 4 and 5.
        m_clipSlider.maxValue = (m_targetClips.Length - 2);
        // The previous index is kept across type changes.
        OnSetClipIndex(m_clipIndex);
    }
        
    public void OnSetClipIndex(float indexFloat)
    {
        int index = Mathf.RoundToInt(indexFloat);

        // An index with no following clip leaves the current clips playing and m_clipIndex
        // unchanged, but the pitch is still reloaded below.
        if (index >= 0 && index < m_targetClips.Length - 1)
        {
            m_clipIndex = index;
            m_audio1.Stop();
            m_audio2.Stop();

            m_audio1.clip = m_targetClips[index];
            m_audio2.clip = m_targetClips[index + 1];

            m_audio1.Play();
            m_audio2.Play();

            m_clipName1.text = m_audio1.clip.name;
            m_clipName2.text = m_audio2.clip.name;

            m_clipText.text = "Clip: " + (index + 1);
        }

        GetPitch();
    }

    public void OnSetPitch()
    {
        // For example, type 1 and index 2 give key "TestPitchV81_2", which the menu tool reads for
        // root 1's fourth child.
        PlayerPrefs.SetFloat(k_prefKey + m_clipType + "_" + m_clipIndex, m_pitchSlider.value);
        PlayerPrefs.Save();
    }

    public void GetPitch()
    {
        // The clip type selects the table row and the clip index selects the column.
        float pitch = PlayerPrefs.GetFloat(k_prefKey + m_clipType + "_" + m_clipIndex, EngineAudioTestConstants.m_defaultPitches[m_clipType, m_clipIndex]);

        m_pitchSlider.value = pitch;
    }

    public void EnableClip1(bool state)
    {
        m_audio1.enabled = state;
    }

    public void EnableClip2(bool state)
    {
        m_audio2.enabled = state;
    }
}
