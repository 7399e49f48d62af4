// Stand-in for the Unity engine (not Unity): no audio device. A clip holds its samples; a playing
// source reads them at its own rate times its pitch as time passes, its pan a gain on each
// channel, and a spectrum is the windowed FFT of what a channel plays now, mixed at 44100 Hz.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FFTWindow { Blackman }

	public class AudioClip : Object
	{
		private float[] m_samples;
		private int m_frequency;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_samples = new float[lengthSamples], m_frequency = frequency };
		}

		public int frequency { get { return m_frequency; } }
		public int samples { get { return m_samples.Length; } }

		public bool SetData(float[] data, int offsetSamples)
		{
			Array.Copy(data, 0, m_samples, offsetSamples, Math.Min(data.Length, m_samples.Length - offsetSamples));
			return true;
		}

		internal float Sample(long index)
		{
			return m_samples.Length == 0 ? 0f : m_samples[(int)(index % m_samples.Length)];
		}
	}

	public class AudioSource : Behaviour
	{
		internal const int kOutputRate = 44100;
		internal static List<AudioSource> s_playing = new List<AudioSource>();

		public AudioClip clip;
		public float pitch = 1f;
		public float panStereo;
		private float m_playStart;

		public bool isPlaying { get { return s_playing.Contains(this) && this && enabled && gameObject.activeInHierarchy; } }

		public void Play()
		{
			m_playStart = Time.time;
			if (!s_playing.Contains(this))
			{
				s_playing.Add(this);
			}
		}

		public void Stop()
		{
			s_playing.Remove(this);
		}

		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			AudioListener.Spectrum(samples, new List<AudioSource> { this }, channel);
		}

		/// <summary>
		/// The samples this source plays on the channel (0 left, 1 right) from now on, at the output
		/// rate.
		/// </summary>
		internal void Read(float[] buffer, int channel)
		{
			if (!isPlaying || clip == null || clip.samples == 0)
			{
				return;
			}
			double position = (Time.time - m_playStart) * clip.frequency * pitch;
			double step = (double)clip.frequency / kOutputRate * pitch;
			float gain = Math.Min(1f, channel == 0 ? 1f - panStereo : 1f + panStereo);
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] += gain * clip.Sample((long)(position + i * step));
			}
		}
	}

	/// <summary>
	/// An echo on the sound of its object; with no audio device it only keeps its settings.
	/// </summary>
	public class AudioEchoFilter : Behaviour
	{
		public float delay = 500f;
		public float wetMix = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			Spectrum(samples, AudioSource.s_playing, channel);
		}

		/// <summary>
		/// Fills the bins with the magnitudes of the sources' mixed samples on the channel, through a
		/// Blackman window; zeros in silence.
		/// </summary>
		internal static void Spectrum(float[] bins, List<AudioSource> sources, int channel)
		{
			int n = bins.Length * 2;
			float[] mix = new float[n];
			foreach (AudioSource source in sources.ToArray())
			{
				source.Read(mix, channel);
			}
			double[] re = new double[n];
			double[] im = new double[n];
			for (int i = 0; i < n; i++)
			{
				double w = 0.42 - 0.5 * Math.Cos(2 * Math.PI * i / (n - 1)) + 0.08 * Math.Cos(4 * Math.PI * i / (n - 1));
				re[i] = mix[i] * w;
			}
			Fft(re, im);
			for (int k = 0; k < bins.Length; k++)
			{
				bins[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * 2 / n);
			}
		}

		// Iterative radix-2 FFT, in place; the length is a power of two.
		private static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1)
				{
					j ^= bit;
				}
				j ^= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}
			for (int len = 2; len <= n; len <<= 1)
			{
				double angle = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
				{
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
						int a = i + k, b = i + k + len / 2;
						double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr; im[b] = im[a] - xi;
						re[a] += xr; im[a] += xi;
					}
				}
			}
		}
	}
}
