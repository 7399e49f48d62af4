/*
 * Averages the first numSamples stored Vector3 samples by summing them, then dividing by the
 * count.
 */
using UnityEngine;

public class Vector3Averager : Averager<Vector3>
{
    protected override Vector3 CalculateAverage(int numSamples)
    {
        Vector3 average = Vector3.zero;
        for (int i = 0; i < numSamples; ++i)
        {
            average += m_samples[i];
        }
        return average / numSamples;
    }
}
