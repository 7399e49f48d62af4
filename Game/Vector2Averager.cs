/*
 * Averages the first numSamples stored Vector2 samples by summing them, then dividing by the
 * count.
 */
using UnityEngine;

public class Vector2Averager : Averager<Vector2>
{
    protected override Vector2 CalculateAverage(int numSamples)
    {
        Vector2 average = Vector2.zero;
        for(int i=0; i<numSamples; ++i)
        {
            average += m_samples[i];
        }
        return average / numSamples;
    }
}
