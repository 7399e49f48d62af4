/*
 * Samples a spectrum each frame from this GameObject's AudioSource, or from the global audio
 * listener when it has none, and eases a damped copy toward it. That damped copy is drawn as a
 * line graph in local space. Update writes both arrays, and OnRenderObject reads only the damped
 * one. All instances share one lazily created line material.
 */
using UnityEngine;

public class AudioClipSpectrum : MonoBehaviour {
	[SerializeField]
	private int m_channel;

	[SerializeField]
	private Color m_color = Color.green;

	[SerializeField]
	private Vector2 m_scale = Vector2.one;

	private AudioSource m_audioSource;
	

	/// <summary>
	/// Unity accepts power-of-two spectrum buffers from 64 to 8192 samples.
	/// </summary>
	private float[] m_spectrum = new float[4096];
	private float[] m_dampedSpectrum = new float[4096];
	private float m_damping = 0.1f;
	

	private static Material m_lineMaterial;

	private bool m_isListener = true;

	public AudioClip AudioClip
	{
		get{ return m_audioSource.clip; }
		set
		{
			m_audioSource.Stop();
			m_audioSource.clip = value;
			m_audioSource.Play();
		}
	}

	void Awake()
	{
		m_audioSource = GetComponent<AudioSource>();

		m_isListener = (m_audioSource == null);
	}

	void Update()
	{
		if(m_isListener)
			AudioListener.GetSpectrumData(m_spectrum, m_channel, FFTWindow.Blackman);
		else
			m_audioSource.GetSpectrumData(m_spectrum, m_channel, FFTWindow.Blackman);

		for(int nI = 0; nI < m_dampedSpectrum.Length; nI++)
		{
			// At 60 fps, t is 0.0167 / 0.1 ≈ 0.17, so each bin moves about a sixth of the way
			// toward the new value; Lerp clamps t, so frames longer than 0.1 s jump straight to
			// it.
			m_dampedSpectrum[nI] = Mathf.Lerp(m_dampedSpectrum[nI], m_spectrum[nI], Time.unscaledDeltaTime / m_damping);
		}
	}

	void OnRenderObject()
	{
		CreateLineMaterial();
		// set the current material
		m_lineMaterial.SetPass(0);
		
		GL.PushMatrix();
		GL.MultMatrix(transform.localToWorldMatrix);
		
		GL.Begin(GL.LINES);
		GL.Color(m_color);

		// Stopping at length − 2 keeps x + 1 in range; each vertex pair is one segment, and the
		// whole graph spans m_scale.x units.
		for (int i = m_spectrum.Length, x = 0; x < i -1; x++) {
			GL.Vertex3(x * m_scale.x / i , m_dampedSpectrum[x] * m_scale.y, 0);
			GL.Vertex3((x + 1) * m_scale.x / i , m_dampedSpectrum[x + 1] * m_scale.y, 0);
		}
		GL.End();
		
		GL.PopMatrix();
	}

	static void CreateLineMaterial()
	{
		if (!m_lineMaterial) {
			Shader shader = Shader.Find("Hidden/Internal-Colored");
			m_lineMaterial = new Material(shader);
			m_lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			m_lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			m_lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			
			// Culling
			m_lineMaterial.SetInt("_Cull", 0);
			
			// Z buffer
			m_lineMaterial.SetInt("_ZWrite", 0);
		}
	}
}
