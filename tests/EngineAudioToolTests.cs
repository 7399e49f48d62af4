/*
 * Tests the engine sound tuning tools. The menu, pitch, preview and reverb panels are loaded with
 * their fields set by name, run one frame to start, then driven through their handlers. Settings
 * live in PlayerPrefs, which the constructor clears, so each test starts from defaults or from
 * values it saves itself. Engine builds an EngineAudio whose child roots each hold
 * DampedAudioSource objects, which the tools and Source reach by root and index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EngineAudioToolTests : SceneTest
{
	public EngineAudioToolTests()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Puts a component on a new, optionally parented object for use as a tool field.
	/// </summary>
	private static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	private static EngineAudio Engine(int roots, int sources)
	{
		EngineAudio engine = Add<EngineAudio>("Engine");
		for (int i = 0; i < roots; i++)
		{
			Transform root = new GameObject("Root" + i).transform;
			root.parent = engine.transform;
			for (int j = 0; j < sources; j++)
			{
				Add<DampedAudioSource>("Source" + j, root);
			}
		}
		return engine;
	}

	private static DampedAudioSource Source(EngineAudio engine, int root, int index)
	{
		return engine.transform.GetChild(root).GetChild(index).GetComponent<DampedAudioSource>();
	}

	[Fact]
	public void MenuToolRestoresItsPanelAndPushesTheSavedSettings()
	{
		// Saved before the menu loads: menu 2, a pitch under suffix 1 and a delay of 1.5, all of
		// which the first frame should push into the panel and the engine.
		PlayerPrefs.SetInt("TestEngineMenu", 2);
		PlayerPrefs.SetFloat("TestPitchV80_1", 0.5f);
		PlayerPrefs.SetFloat("TestDelayV8", 1.5f);
		EngineAudio engine = Engine(2, 3);
		GameObject[] blocks = { new GameObject("Block1"), new GameObject("Block2"), new GameObject("Block3") };
		Dropdown dropdown = Add<Dropdown>("Dropdown");
		UIEngineMenuTool menu = Load<UIEngineMenuTool>("Menu", "m_dropdown", dropdown, "m_block1", new[] { blocks[0] }, "m_block2", new[] { blocks[1] }, "m_block3", new[] { blocks[2] },
			"m_engineAudio", engine, "m_audioRootObjects", new[] { engine.transform.GetChild(0), engine.transform.GetChild(1) });
		EngineHost.RunFrame();

		Assert.Equal(2, dropdown.value);
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(blocks, b => b.activeSelf));
		// The first source of a root stays at pitch 1. The pitch saved under suffix 1 lands on
		// source 2, as in the pitch tool, where suffix 2 belongs to the pair on2/on3 and pitches
		// its second clip. Sources with nothing saved keep defaults such as 0.64.
		Assert.Equal(1f, Source(engine, 0, 0).MinPitch);
		Assert.Equal(0.5f, Source(engine, 0, 2).MinPitch);
		Assert.Equal(0.64f, Source(engine, 0, 1).MinPitch);
		Assert.Equal(1f, Source(engine, 0, 1).MaxPitch);
		Assert.Equal(0.66f, Source(engine, 1, 1).MinPitch);
		Assert.Equal(1.16f, Source(engine, 1, 2).MaxPitch);
		Assert.Equal(1.5f, engine.Delay);
		// No reverb key is saved, and the test expects a wet factor of 3.
		Assert.Equal(3f, engine.WetFactor);

		menu.OnMenuSet(0);
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(blocks, b => b.activeSelf));
		// OnMenuSet shows only the chosen block and saves the choice.
		Assert.Equal(0, PlayerPrefs.GetInt("TestEngineMenu", -1));
	}

	[Fact]
	public void PitchToolPlaysNeighbouringClipsAndSavesTheirPitch()
	{
		AudioClip[] on = new AudioClip[5], off = new AudioClip[5];
		for (int i = 0; i < 5; i++)
		{
			// One-sample clips are enough, since only their names are read.
			on[i] = AudioClip.Create("on" + i, 1, 1, 44100, false);
			off[i] = AudioClip.Create("off" + i, 1, 1, 44100, false);
		}
		AudioSource audio1 = Add<AudioSource>("Audio1"), audio2 = Add<AudioSource>("Audio2");
		Text pitchText = Add<Text>("Pitch"), clipText = Add<Text>("Clip"), name1 = Add<Text>("Name1"), name2 = Add<Text>("Name2");
		Slider pitchSlider = Add<Slider>("PitchSlider"), clipSlider = Add<Slider>("ClipSlider");
		Image[] glows = { Add<Image>("On"), Add<Image>("Off"), Add<Image>("Amb") };
		UIEnginePitchTool tool = Load<UIEnginePitchTool>("PitchTool", "m_audio1", audio1, "m_audio2", audio2, "m_onClips", on, "m_offClips", off, "m_ambClips", new AudioClip[0], "m_pitchText", pitchText,
			"m_clipText", clipText, "m_clipName1", name1, "m_clipName2", name2, "m_pitchSlider", pitchSlider, "m_clipSlider", clipSlider, "m_selectionGlows", glows);
		// The test wires the slider to the tool itself.
		pitchSlider.onValueChanged.AddListener(tool.OnPitchChanged);
		EngineHost.RunFrame();
		Assert.Equal("on0 on1 Clip: 1", name1.text + " " + name2.text + " " + clipText.text);
		// Five clips make four neighbouring pairs, indices 0 to 3.
		Assert.Equal(3f, clipSlider.maxValue);
		Assert.Equal(0.64f, pitchSlider.value);
		Assert.Equal("Pitch: 0.64", pitchText.text);
		Assert.Equal(0.64f, audio2.pitch);
		Assert.True(audio1.isPlaying && audio2.isPlaying && glows[0].enabled && !glows[1].enabled);

		// 2.4 selects the pair starting at on2, shown as Clip 3.
		tool.OnSetClipIndex(2.4f);
		Assert.Equal("on2 on3 Clip: 3", name1.text + " " + name2.text + " " + clipText.text);
		tool.OnPitchChanged(0.7f);
		Assert.Equal(0.7f, audio2.pitch);
		// Only the second clip of the pair is pitched; the first stays at 1.
		Assert.Equal(1f, audio1.pitch);
		Assert.Equal("Pitch: 0.70", pitchText.text);
		pitchSlider.value = 0.7f;
		// OnSetPitch saves the slider value, here under suffix 2, as the end of the test shows.
		tool.OnSetPitch();
		// 4 is past the slider maximum of 3, and the pair is expected to stay on2/on3.
		tool.OnSetClipIndex(4f);
		Assert.Equal("on2", audio1.clip.name);

		tool.OnSetClipType(1);
		Assert.Equal("off2 off3", name1.text + " " + name2.text);
		// Off clips keep their own pitches, 0.87 for this pair; switching back restores the 0.7
		// saved for the on pair.
		Assert.Equal(0.87f, pitchSlider.value);
		Assert.True(glows[1].enabled && !glows[0].enabled);
		tool.OnSetClipType(0);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("TestPitchV80_2"));
		Assert.Equal(0.7f, pitchSlider.value);
	}

	[Fact]
	public void PreviewToolSplitsSwapsAndNudgesTheEngine()
	{
		EngineAudio engine = Engine(2, 1);
		Button swap = Add<Button>("Swap");
		Text splitText = Add<Text>("Split"), rpmText = Add<Text>("Rpm");
		AudioClipSpectrum spectrum = Add<AudioClipSpectrum>("Spectrum");
		UIEnginePreviewTool tool = Load<UIEnginePreviewTool>("Preview", "m_engineAudio", engine, "m_audioSources", new[] { engine.transform.GetChild(0), engine.transform.GetChild(1) },
			"m_swapButton", swap, "m_splitButtonText", splitText, "m_rpmText", rpmText, "m_splitSpectrum", spectrum);
		EngineHost.RunFrame();
		AudioSource left = Source(engine, 0, 0).GetComponent<AudioSource>(), right = Source(engine, 1, 0).GetComponent<AudioSource>();
		// The sources start split, so the button offers Combine.
		Assert.Equal("Combine (Mono)", splitText.text);

		// Combining centres both pans and disables the swap button and the spectrum; splitting
		// again pans left to -1 and right to +1.
		tool.OnSplitCombineButton();
		Assert.Equal("Split", splitText.text);
		Assert.False(swap.interactable || spectrum.enabled);
		Assert.Equal(0f, left.panStereo);
		tool.OnSplitCombineButton();
		Assert.Equal(-1f, left.panStereo);
		Assert.Equal(1f, right.panStereo);
		Assert.True(swap.interactable && spectrum.enabled);
		tool.OnSwap();
		Assert.Equal(1f, left.panStereo);
		Assert.Equal(-1f, right.panStereo);

		tool.OnRPMChanged(0.5f);
		Assert.Equal("RPM: 0.50", rpmText.text);
		// A group switched off misses the engine speed until the nudge after it is back on.
		DampedAudioSource second = Source(engine, 1, 0);
		second.MinPitch = 0.2f;
		second.MaxPitch = 1.2f;
		engine.transform.GetChild(1).gameObject.SetActive(false);
		engine.Rpm = 0.5f;
		engine.transform.GetChild(1).gameObject.SetActive(true);
		Assert.Equal(0f, second.Rpm);
		tool.OnAudioToggled();
		// OnAudioToggled pushes the engine speed to the group again. After 60 damped frames the
		// pitch is 0.701, which matches 0.2 + 0.501 × (1.2 − 0.2) across the source's MinPitch to
		// MaxPitch range.
		Assert.Equal(0.501f, second.Rpm, 5);
		EngineHost.RunFrames(60);
		Assert.Equal(0.701f, second.GetComponent<AudioSource>().pitch, 3);

		PlayerPrefs.SetInt("TestEngineMenu", 1);
		SceneManager.LoadScene("EngineAudioTest");
		// Reset all deletes the saved menu choice and leaves EngineAudioTest as the active scene.
		tool.OnResetAllButton();
		Assert.Equal(-1, PlayerPrefs.GetInt("TestEngineMenu", -1));
		Assert.Equal("EngineAudioTest", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ReverbToolShowsAndSavesItsSettings()
	{
		// Only the wet value is saved, so the delay slider starts from its default of 3.
		PlayerPrefs.SetFloat("TestReverbV8", 0.4f);
		Slider delay = Add<Slider>("Delay"), wet = Add<Slider>("Wet");
		Text delayText = Add<Text>("DelayText"), wetText = Add<Text>("WetText");
		UIEngineReverbTool tool = Load<UIEngineReverbTool>("Reverb", "m_delaySlider", delay, "m_wetSlider", wet, "m_delayText", delayText, "m_wetText", wetText);
		delay.onValueChanged.AddListener(tool.OnSetDelay);
		wet.onValueChanged.AddListener(tool.OnSetWet);
		EngineHost.RunFrame();
		Assert.Equal(3f, delay.value);
		Assert.Equal(0.4f, wet.value);
		Assert.Equal("Delay: 3.00 Wet: 0.40", delayText.text + " " + wetText.text);

		// Each setter rewrites its label with two decimals and saves the value under its own key.
		tool.OnSetDelay(1.5f);
		tool.OnSetWet(0.25f);

		Assert.Equal("Delay: 1.50 Wet: 0.25", delayText.text + " " + wetText.text);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("TestDelayV8"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("TestReverbV8"));
	}
}
