using UnityEngine;

/// <summary>
/// A car's engine sound: the engine speed drives the pitch of the damped sources below it, and an
/// echo gives it its space.
/// </summary>
[RequireComponent(typeof(AudioEchoFilter))]
public class EngineAudio : MonoBehaviour
{
    private float m_rpm;

    /// <summary>
    /// Engine speed from idle (0) to the limiter (1).
    /// </summary>
    public float Rpm
    {
        get { return m_rpm; }
        set
        {
            if (m_rpm != value)
            {
                m_rpm = value;
                foreach (DampedAudioSource source in GetComponentsInChildren<DampedAudioSource>())
                {
                    source.Rpm = value;
                }
            }
        }
    }

    public float Delay
    {
        get { return GetComponent<AudioEchoFilter>().delay; }
        set { GetComponent<AudioEchoFilter>().delay = value; }
    }

    public float WetFactor
    {
        get { return GetComponent<AudioEchoFilter>().wetMix; }
        set { GetComponent<AudioEchoFilter>().wetMix = value; }
    }
}
