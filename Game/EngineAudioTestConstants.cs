/*
 * Fallback settings for saved engine audio preferences: pitches in the four-by-five table, plus
 * default delay and wet reverb values.
 */
using UnityEngine;

public static class EngineAudioTestConstants
{
    public static float[,] m_defaultPitches = new float[,]
    {
        { 0.64f, 0.85f, 0.76f, 0.79f, 0.83f },
        { 0.66f, 0.97f, 0.87f, 0.87f, 0.9f },
        { 0.65f, 0.85f, 0.85f, 0.79f, 1.0f },
        { 1.02f, 1.16f, 1.22f, 1.18f, 1.09f }
    };

    public static float m_defaultDelay = 3.0f;
    public static float m_defaultWet = 3.0f;
}
