using UnityEngine;

/// <summary>
/// Eases its audio source's pitch toward the pitch of the engine speed, between its min and max
/// pitch, so that speed changes glide instead of jumping.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class DampedAudioSource : MonoBehaviour
{
    private const float kDampingTime = 0.1f;

    private float m_minPitch = 1.0f;
    private float m_maxPitch = 1.0f;
    private float m_rpm;
    private AudioSource m_audioSource;

    public float MinPitch { get { return m_minPitch; } set { m_minPitch = value; } }
    public float MaxPitch { get { return m_maxPitch; } set { m_maxPitch = value; } }
    public float Rpm { get { return m_rpm; } set { m_rpm = value; } }

    private void Awake()
    {
        m_audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        float targetPitch = Mathf.Lerp(m_minPitch, m_maxPitch, m_rpm);
        m_audioSource.pitch = Mathf.Lerp(m_audioSource.pitch, targetPitch, Time.deltaTime / kDampingTime);
    }
}
