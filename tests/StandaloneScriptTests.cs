/*
 * Tests self-contained scripts one at a time inside the scene host: traceback integration
 * singletons, splines, a texture cache, challenge results, averagers, and MonoBehaviours run by
 * EngineHost frames. Each test builds its object, drives it through direct calls or frames, and
 * reads back the result. Private fields are reached through reflection or EngineHost.SetField,
 * usually while the GameObject is inactive, so the values are in place before the component's
 * start-up code runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Soomla.Traceback;
using UnityEngine;
using Xunit;

public class StandaloneScriptTests : SceneTest
{
	[Theory]
	[InlineData("VungleTracebackIntegration", "vungle", "Vungle", "3.1.0")]
	[InlineData("AdColonyTracebackIntegration", "adcolony", "AdColony", "3.0.0")]
	[InlineData("IronSourceTracebackIntegration", "supersonic", "IronSource", "3.0.0")]
	[InlineData("UnityAdsTracebackIntegration", "unityads", "UnityAds", "3.0.1")]
	[InlineData("AppLovinTracebackIntegration", "applovin", "AppLovin", "2.0.1")]
	[InlineData("MoPubTracebackIntegration", "mopub", "MoPub", "2.0.2")]
	[InlineData("FuseTracebackIntegration", "fuse", "Fuse", "2.0.0")]
	public void TracebackIntegrationIsLoadedThroughItsSingleInstance(string type, string name, string displayName, string version)
	{
		// Instance is a non-public static property, found through the type's full name in the game
		// assembly. Reading it twice must give the same object.
		PropertyInfo instance = typeof(BootScene).Assembly.GetType("Soomla.Traceback.Integrations." + type)
			.GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);
		NativeTracebackIntegration integration = (NativeTracebackIntegration)instance.GetValue(null);

		Assert.Same(integration, instance.GetValue(null));
		Assert.Equal(name, integration.GetIntegrationName());
		Assert.Equal(displayName, integration.GetIntegrationDisplayName());
		Assert.Equal(version, integration.GetIntegrationVersion());
		// Both dependency paths are built from the type name: a static library for iOS and a jar
		// for Android.
		Assert.Equal(new[] { "Plugins/iOS/SoomlaTraceback/lib" + type + ".a", "Plugins/Android/SoomlaTraceback/libs/" + type + ".jar" }, integration.GetDependencies());
		// Both class names must be empty; they are checked together by joining them.
		Assert.Equal("", integration.GetiOSClassName() + integration.GetAndroidClassName());
	}

	/// <summary>
	/// A zigzag whose three legs are each 3-4-5 triangles, so each is 5 long and the knots sit at
	/// distances 0, 5, 10 and 15 on the open path.
	/// </summary>
	private static readonly Vector3[] s_points = { new Vector3(0, 0, 0), new Vector3(3, 4, 0), new Vector3(6, 0, 0), new Vector3(9, 4, 0) };

	[Fact]
	public void OpenSplinePassesThroughItsPointsFromStartToEnd()
	{
		CubicSpline spline = new CubicSpline(s_points);

		// Dist sums the straight distances between points, checked to three decimals.
		Assert.Equal(15f, spline.Dist, 3);
		AssertNear(s_points[1], spline.GetSplinePoint(5f));
		// Half way to the second knot. x is linear in distance; y's natural-spline slopes at the
		// first two knots are 4/3 and -4/15, so y = 2 + (5/8)(4/3) + (5/8)(4/15) = 3.
		AssertNear(new Vector3(1.5f, 3f, 0f), spline.GetSplinePoint(2.5f));
		AssertNear(s_points[2], spline.GetSplinePoint(10f));
		// Interpolate(4) gives four points from start to end inclusive, while asking for zero
		// returns null.
		Vector3[] path = spline.Interpolate(4);
		AssertNear(s_points[0], path[0]);
		AssertNear(s_points[3], path[3]);
		Assert.Null(spline.Interpolate(0));
	}

	[Fact]
	public void LoopingSplineWrapsDistancesAroundTheClosedPath()
	{
		// Closing the loop adds the leg from (9,4,0) back to the origin, the square root of 81 +
		// 16, about 9.849, giving a total of 24.849.
		CubicSpline spline = new CubicSpline(s_points, true);

		// Around the loop: 5 + 5 + 5 back to the first point, which is 9.85 from the last.
		Assert.True(spline.IsLooping);
		Assert.Equal(24.849f, spline.Dist, 2);
		AssertNear(s_points[2], spline.GetSplinePoint(10f));
		// Distances wrap by Dist in both directions, including more than one lap backwards.
		AssertNear(spline.GetSplinePoint(12f), spline.GetSplinePoint(12f + spline.Dist));
		AssertNear(spline.GetSplinePoint(12f), spline.GetSplinePoint(12f - 2 * spline.Dist));
		// Before the first point the path runs along the closing stretch back into it.
		AssertNear(s_points[1], spline.GetSplinePoint(5f - spline.Dist));
	}

	private static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Passes when the points lie less than 0.01 apart. The message prints both points when
		// they don't.
		Assert.True(Mathf.Sqrt(Mathf.Pow(expected.x - actual.x, 2) + Mathf.Pow(expected.y - actual.y, 2) + Mathf.Pow(expected.z - actual.z, 2)) < 0.01f,
			string.Format("({0}, {1}, {2}) != ({3}, {4}, {5})", expected.x, expected.y, expected.z, actual.x, actual.y, actual.z));
	}

	// Stamps each cached texture's time as that many minutes ago, so the order doesn't rest on
	// the clock moving between calls.
	private static void CachedMinutesAgo(TextureCache cache, Func<string, int> minutes)
	{
		// m_cache maps each id to an entry whose TimeCached property is overwritten here.
		IDictionary entries = (IDictionary)typeof(TextureCache).GetField("m_cache", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cache);
		foreach (DictionaryEntry entry in entries)
		{
			entry.Value.GetType().GetProperty("TimeCached").SetValue(entry.Value, DateTime.UtcNow.AddMinutes(-minutes((string)entry.Key)));
		}
	}

	[Fact]
	public void TextureCacheKeepsTenAndEvictsTheOldest()
	{
		// Ten textures fill the cache. Ids t0 to t9 are stamped 10 down to 1 minutes old, so t0 is
		// the oldest and t1 is next.
		TextureCache cache = new TextureCache();
		Texture2D first = new Texture2D();
		cache.CacheTexture("t0", first);
		for (int i = 1; i < 10; i++)
		{
			cache.CacheTexture("t" + i, new Texture2D());
		}
		CachedMinutesAgo(cache, id => 10 - int.Parse(id.Substring(1)));
		Texture2D replacement = new Texture2D();
		// An empty id is not stored and evicts nothing, so t0 is still there.
		cache.CacheTexture("", replacement);
		Assert.Same(first, cache.GetTexture("t0"));

		// An eleventh id pushes out the oldest entry, t0.
		cache.CacheTexture("t10", replacement);

		Assert.Null(cache.GetTexture("t0"));
		Assert.Same(replacement, cache.GetTexture("t10"));
		// Replacing an id in a full cache still evicts the oldest first.
		cache.CacheTexture("t5", replacement);
		Assert.Same(replacement, cache.GetTexture("t5"));
		// t5 was already cached, yet t1, now the oldest, is still evicted while t2 stays.
		Assert.Null(cache.GetTexture("t1"));
		Assert.NotNull(cache.GetTexture("t2"));
		cache.ClearCache();
		Assert.Null(cache.GetTexture("t10"));
	}

	[Fact]
	public void ChallengeResultReadsDecodedNumbersAndTheDnfFlag()
	{
		// time is decoded as an integer and the others as fractions, yet all three come out as
		// floats.
		Dictionary<string, object> data = (Dictionary<string, object>)Prime31.Json.decode("{\"time\": 12, \"distance\": 402.5, \"speed\": 88.25, \"result\": \"DNF\"}");
		ServerChallengeResult.ResultData result = new ServerChallengeResult.ResultData(data);

		Assert.Equal(12f, result.Time);
		Assert.Equal(402.5f, result.Distance);
		Assert.Equal(88.25f, result.Speed);
		Assert.True(result.IsDNF);

		data["result"] = "WIN";
		data["speed"] = "fast";
		// A speed given as a string is logged as an unexpected type and read as 0. Any result
		// other than DNF clears the flag.
		string log = CaptureLog(() => result = new ServerChallengeResult.ResultData(data));
		Assert.False(result.IsDNF);
		Assert.Equal(0f, result.Speed);
		Assert.Contains("Unexpected object type: System.String", log);
	}

	[Fact]
	public void AveragersGiveTheMeanOfTheirSamples()
	{
		Vector2Averager averager2 = new Vector2Averager();
		averager2.AddSample(new Vector2(1, 2));
		averager2.AddSample(new Vector2(3, 6));
		Vector3Averager averager3 = new Vector3Averager();
		averager3.AddSample(new Vector3(1, 2, 3));
		averager3.AddSample(new Vector3(2, 4, 6));
		averager3.AddSample(new Vector3(3, 0, 0));

		// (1+3)/2 and (2+6)/2 give (2, 4). For three samples, 6/3, 6/3 and 9/3 give (2, 2, 3).
		Assert.Equal(new Vector2(2, 4), averager2.Average);
		Assert.Equal(new Vector3(2, 2, 3), averager3.Average);
	}

	[Fact]
	public void BootSceneShowsTheAndroidCanvasOnly()
	{
		Canvas iOS = new GameObject("iOS").AddComponent<Canvas>();
		Canvas android = new GameObject("Android").AddComponent<Canvas>();
		android.enabled = false;

		// The two canvases go into BootScene's private fields. After loading, the Android one is
		// enabled and the iOS one disabled, whatever their starting state.
		Load<BootScene>("BootScene", "m_iOSCanvas", iOS, "m_androidCanvas", android);

		Assert.False(iOS.enabled);
		Assert.True(android.enabled);
	}

	[Fact]
	public void DeactivateOnPlayHidesItsObjectOnTheFirstFrame()
	{
		DeactivateOnPlay deactivate = Load<DeactivateOnPlay>("EditorOnly");
		// Still active right after loading; it is hidden only once a frame has run.
		Assert.True(deactivate.gameObject.activeSelf);

		EngineHost.RunFrame();

		Assert.False(deactivate.gameObject.activeSelf);
	}

	[Fact]
	public void CameraFixWidthKeepsTheWidthForTheScreenRatio()
	{
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.orthographicSize = 8f;
		camera.gameObject.AddComponent<CameraFixWidth>();
		// 1080x1920 is a width-to-height ratio of 0.5625, which leaves the size at 8.
		Screen.width = 1080;
		Screen.height = 1920;
		EngineHost.RunFrame();
		Assert.Equal(8f, camera.orthographicSize, 4);

		// At 1536x2048, a ratio of 0.75, the size becomes 8 × 0.5625 / 0.75 = 6. The screen is put
		// back afterwards for later tests.
		Screen.width = 1536;
		Screen.height = 2048;
		EngineHost.RunFrame();
		Screen.width = 1080;
		Screen.height = 1920;

		Assert.Equal(8f * (2048f / 1536f) * 0.5625f, camera.orthographicSize, 4);
	}

	[Fact]
	public void CombineSubMeshesJoinsReadableMeshesAtTheirTransforms()
	{
		GameObject root = new GameObject("Car");
		// The root is at x 10 and the parts are placed in world space. Their offsets from the root
		// are (1,1,0) for the wheel and (0,2,0) for the body.
		root.transform.position = new Vector3(10, 0, 0);
		MeshFilter wheel = Part(root, "Wheel", new Vector3(11, 1, 0), true);
		MeshFilter body = Part(root, "Body", new Vector3(10, 2, 0), true);
		MeshFilter locked = Part(root, "Locked", new Vector3(12, 0, 0), false);
		body.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Paint"));
		Material rubber = new Material(Shader.Find("Rubber"));
		wheel.GetComponent<MeshRenderer>().sharedMaterial = rubber;
		// Inactive while the component is added and its filter list set, so the list is in place
		// before its start-up code runs.
		root.SetActive(false);
		CombineSubMeshes combine = root.AddComponent<CombineSubMeshes>();
		EngineHost.SetField(combine, "m_meshFiltersToCombine", new[] { wheel, body, locked });
		root.SetActive(true);

		string log = CaptureLog(() => EngineHost.RunFrame());

		// Each two-vertex mesh, (0,0,0) and (1,0,0), is shifted by its part's offset from the
		// root, wheel first, then body. The unreadable mesh is left out, logged, and keeps its
		// renderer on.
		Assert.Equal(new[] { new Vector3(1, 1, 0), new Vector3(2, 1, 0), new Vector3(0, 2, 0), new Vector3(1, 2, 0) }, root.GetComponent<MeshFilter>().mesh.vertices);
		Assert.Equal(new Vector3(10, 0, 0), root.transform.position);
		Assert.False(wheel.GetComponent<MeshRenderer>().enabled);
		Assert.True(locked.GetComponent<MeshRenderer>().enabled);
		Assert.Contains("isn't marked as Read/Write Enabled in the import settings: Locked", log);
		// With none of its own, the object takes the first listed filter's material.
		Assert.Same(rubber, root.GetComponent<MeshRenderer>().sharedMaterial);
	}

	private static MeshFilter Part(GameObject root, string name, Vector3 position, bool readable)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = root.transform;
		part.transform.position = position;
		part.AddComponent<MeshRenderer>();
		MeshFilter filter = part.AddComponent<MeshFilter>();
		// isReadable decides whether CombineSubMeshes can include this mesh.
		filter.sharedMesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0) }, isReadable = readable };
		return filter;
	}

	/// <summary>
	/// Fills a one-second mono clip at the given sample rate with a sine of the given pitch.
	/// </summary>
	private static AudioClip Tone(int frequency, double hertz)
	{
		AudioClip clip = AudioClip.Create("tone", frequency, 1, frequency, false);
		float[] tone = new float[frequency];
		for (int i = 0; i < tone.Length; i++)
		{
			tone[i] = (float)System.Math.Sin(2 * System.Math.PI * hertz * i / frequency);
		}
		clip.SetData(tone, 0);
		return clip;
	}

	// The bin whose line starts highest among the 4095 lines of the spectrum drawn from vertex start.
	private static int PeakBin(List<Vector3> lines, int start)
	{
		// Reads the start vertex of each line, which sits at every other index. On a tie the lower
		// bin keeps the peak.
		int peak = 0;
		for (int x = 1; x < 4095; x++)
		{
			peak = lines[start + 2 * x].y > lines[start + 2 * peak].y ? x : peak;
		}
		return peak;
	}

	[Fact]
	public void AudioClipSpectrumDrawsTheDampedSpectrumOfThePlayingClip()
	{
		// Bins are 44100 / 8192 Hz wide: 2153.32 Hz is bin 400 and 2756.25 Hz bin 512.
		GameObject go = new GameObject("Spectrum");
		go.transform.position = new Vector3(0, 0, 5);
		go.AddComponent<AudioSource>();
		AudioClipSpectrum spectrum = go.AddComponent<AudioClipSpectrum>();
		// With an x scale of 4096, bin 400's line is drawn at x 400, with its base at the object's
		// z of 5.
		EngineHost.SetField(spectrum, "m_scale", new Vector2(4096, 100));
		// This clip is sampled at 22050 Hz, half the other's rate, yet its tone still lands in bin
		// 400.
		spectrum.AudioClip = Tone(22050, 2153.3203125);
		AudioSource right = new GameObject("Right").AddComponent<AudioSource>();
		right.clip = Tone(44100, 2756.25);
		right.panStereo = 1f;
		right.Play();
		// A second spectrum with no clip or source of its own. Its lines follow the first
		// object's, starting at vertex 2 × 4095.
		new GameObject("Listener").AddComponent<AudioClipSpectrum>();

		EngineHost.RunFrame();
		// Two spectra of 4095 lines, with two vertices per line.
		Assert.Equal(2 * 2 * 4095, GL.Vertices.Count);
		float firstFrame = GL.Vertices[2 * 400].y;
		EngineHost.RunFrames(10);

		Assert.Equal(400, PeakBin(GL.Vertices, 0));
		Assert.Equal(400f, GL.Vertices[2 * 400].x, 3);
		Assert.Equal(5f, GL.Vertices[0].z);
		// Damped: the peak keeps rising over the frames after the first instead of jumping
		// straight to full height.
		Assert.True(GL.Vertices[2 * 400].y > firstFrame && firstFrame > 0f);
		// The listener's channel 0 (left) hears the centred clip but not the source panned hard right.
		Assert.True(GL.Vertices[2 * 4095 + 2 * 512].y < GL.Vertices[2 * 4095 + 2 * 400].y / 100);
	}
}
