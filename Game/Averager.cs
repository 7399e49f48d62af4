using System.Collections.Generic;

/// <summary>
/// Keeps the samples added and gives their average, which each sample type calculates.
/// </summary>
public abstract class Averager<T>
{
    protected List<T> m_samples = new List<T>();

    public void AddSample(T sample)
    {
        m_samples.Add(sample);
    }

    public T Average { get { return CalculateAverage(m_samples.Count); } }

    protected abstract T CalculateAverage(int numSamples);
}
