/*
 * Tests UI components inside a running Game, driven by events, EngineHost frames, clicks and drawn
 * GUI lines. The components are EventBuffer's deferred routing, the debug panel's memory section
 * and Appium recorder, UIScreenWithTrack's track handling, TrackCameraBlur's render chain and the
 * match history grid. Record subscribes to event keys and logs each routed key, with its parameter
 * when there is one, into m_routed so the order can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class UITests : SceneTest
{
	private readonly List<string> m_routed = new List<string>();

	/// <summary>
	/// Keys may be event codes or plain strings; both are subscribed and routed the same way.
	/// </summary>
	private void Record(params object[] keys)
	{
		foreach (object key in keys)
		{
			EventRouter.Global.Subscribe((evt, parameter) => m_routed.Add(key + (parameter == null ? "" : ":" + parameter)), key);
		}
	}

	[Fact]
	public void EventBufferRoutesQueuedEventsInOrderOnLateUpdate()
	{
		EventBuffer buffer = new GameObject("Events").AddComponent<EventBuffer>();
		Record(UIEventCode.Track_Load, "ladder", UIEventCode.Track_Loaded);
		// Reacts to Track_Load by buffering Track_Loaded. That event is still routed in the same
		// frame, after the two queued earlier.
		RouterSubscription reaction = EventRouter.Global.Subscribe(() => buffer.BufferEvent(UIEventCode.Track_Loaded, null), UIEventCode.Track_Load);
		buffer.BufferEvent(UIEventCode.Track_Load, 7);
		buffer.BufferEvent("ladder", "open");
		// Buffered events wait for the frame; nothing is routed yet.
		Assert.Empty(m_routed);

		EngineHost.RunFrame();

		Assert.Equal(new[] { "Track_Load:7", "ladder:open", "Track_Loaded" }, m_routed);
		// With late update routing off and update routing on, the next frame still routes the
		// buffered event. The reaction is disposed first so nothing else is queued.
		buffer.routeOnLateUpdate = false;
		buffer.BufferEvent("ladder", null);
		reaction.Dispose();
		buffer.routeOnUpdate = true;
		EngineHost.RunFrame();
		Assert.Equal("ladder", m_routed.Last());
	}

	private static Game StartGame()
	{
		Game game = new GameObject("Game").AddComponent<Game>();
		EngineHost.RunFrame();
		return game;
	}

	[Fact]
	public void MemoryInfoSectionShowsInTheOpenDebugPanel()
	{
		StartGame();
		EngineHost.RunFrame();
		// With the panel closed, only its Debug button is drawn.
		Assert.Equal(new[] { "[Debug]" }, EngineHost.GuiLines);

		DebugPanel.Instance.Visible = true;
		EngineHost.RunFrame();
		Assert.Contains("== Memory Info ==", EngineHost.GuiLines);
		Assert.Contains(EngineHost.GuiLines, l => l.StartsWith("Used Memory: ") && (l.EndsWith("MB") || l.EndsWith("KB")));
		Assert.Contains(EngineHost.GuiLines, l => l.StartsWith("Seconds since last Garbage Collection: "));
		// No measurement has been taken yet, so the base level reads zero.
		Assert.Contains("Base level garbage collect: 0.00ms", EngineHost.GuiLines);

		EngineHost.Click("Measure");
		EngineHost.RunFrames(2);
		Assert.DoesNotContain("Base level garbage collect: 0.00ms", EngineHost.GuiLines);
		// The measured collections came after the last one seen, so the gap shown holds their
		// 100 runs of the base level time, in seconds to two places.
		Func<string, float> figure = prefix => float.Parse(EngineHost.GuiLines.First(l => l.StartsWith(prefix)).Substring(prefix.Length).TrimEnd('m', 's'));
		// 100 runs of the shown milliseconds equals that figure divided by ten in seconds. The
		// 0.005 allows for rounding to two places.
		Assert.True(figure("Seconds since last Garbage Collection: ") >= figure("Base level garbage collect: ") / 10f - 0.005f);

		// Removing the component takes the section out of the panel on the next frame.
		UnityEngine.Object.Destroy(DebugPanel.Instance.GetComponent<DebugMemoryInfo>());
		EngineHost.RunFrame();
		Assert.DoesNotContain("== Memory Info ==", EngineHost.GuiLines);
	}

	[Fact]
	public void AppiumRecordsScreensWhileThePanelIsClosed()
	{
		Game game = StartGame();
		AddScreen<TrackScreen>(game, "GarageScreen");
		AddScreen<TrackScreen>(game, "TopBarScreen");
		// Drops any script left by an earlier test.
		ZalnoviaAppium.Clear();
		EngineHost.Click("Debug");
		EngineHost.RunFrame();
		EngineHost.Click("Start Recording");
		EngineHost.RunFrames(2);
		Assert.Contains("[Stop Recording]", EngineHost.GuiLines);

		// Both screens open while the panel is closed, yet only GarageScreen ends up in the
		// script. Opening it again with the panel open adds nothing.
		EngineHost.Click("Close");
		EngineHost.RunFrame();
		Game.ScreenManager.OpenScreen("GarageScreen");
		Game.ScreenManager.OpenScreen("TopBarScreen");
		EngineHost.Click("Debug");
		EngineHost.RunFrame();
		Game.ScreenManager.OpenScreen("GarageScreen");
		EngineHost.Click("Save");
		string log = CaptureLog(() => EngineHost.RunFrame());

		Assert.Equal("# GarageScreen screen", ZalnoviaAppium.TestScript);
		Assert.Contains("# GarageScreen screen", EngineHost.GuiLines);
		// Save mails the script as SmokeTest.feature with a URL-encoded body, and the URL shows up
		// in the log.
		Assert.Contains("OpenURL: mailto:?subject=SmokeTest.feature&body=%23%20GarageScreen%20screen", log);
		EngineHost.Click("Clear");
		EngineHost.RunFrame();
		Assert.Equal("", ZalnoviaAppium.TestScript);
	}

	private class TrackScreen : UIScreenWithTrack
	{
		/// <summary>
		/// Make the protected track calls reachable from the test.
		/// </summary>
		public void Load(ChallengeData challenge) { LoadTrack(challenge); }
		public void Unload() { UnloadTrack(); }
	}

	private static T AddScreen<T>(Game game, string name) where T : ScreenBase
	{
		GameObject go = new GameObject(name);
		// Left inactive and parented under Game; the screen manager then opens it by its name.
		go.SetActive(false);
		go.transform.parent = game.transform;
		return go.AddComponent<T>();
	}

	[Fact]
	public void ScreenWithTrackLoadsAndUnloadsTheTrackAroundItsTransitions()
	{
		Game game = StartGame();
		TrackScreen screen = AddScreen<TrackScreen>(game, "LadderScreen");
		TrackCamera camera = new GameObject("TrackCamera").AddComponent<TrackCamera>();
		ChallengeData challenge = new ChallengeData();
		object loaded = null;
		// Captures the Track_Load parameter so the challenge given to Load can be compared by
		// reference.
		EventRouter.Global.Subscribe((evt, parameter) => loaded = parameter, UIEventCode.Track_Load);
		Record(UIEventCode.Track_Unload, UIEventCode.BackgroundVFX_Play, UIEventCode.BackgroundVFX_Stop);

		Game.ScreenManager.OpenScreen("LadderScreen");
		screen.Load(challenge);
		Assert.Same(challenge, loaded);
		EventRouter.Global.RouteEvent(UIEventCode.Track_Loaded);
		// Track_Loaded stops the background effect and puts the camera into track view.
		Assert.Equal(new[] { "BackgroundVFX_Stop" }, m_routed);
		Assert.Equal(TrackCamera.Mode.TrackView, camera.CurrentMode);

		screen.Unload();
		// Unloading routes Track_Unload, restarts the background effect and returns the camera to
		// the UI background.
		Assert.Equal(new[] { "BackgroundVFX_Stop", "Track_Unload", "BackgroundVFX_Play" }, m_routed);
		Assert.Equal(TrackCamera.Mode.UIBackground, camera.CurrentMode);

		// Closed, the screen no longer reacts to the track.
		Game.ScreenManager.CloseScreen("LadderScreen");
		EventRouter.Global.RouteEvent(UIEventCode.Track_Loaded);
		Assert.Equal(TrackCamera.Mode.UIBackground, camera.CurrentMode);
		Assert.False(screen.gameObject.activeSelf);
	}

	[Fact]
	public void TrackCameraBlurBlursTheFrameIntoTheTrackView()
	{
		new GameObject("TrackCamera").AddComponent<TrackCamera>();
		GameObject ui = new GameObject("UICamera");
		// Inactive while the blur's material is set, so its setup sees the material.
		ui.SetActive(false);
		Camera camera = ui.AddComponent<Camera>();
		EngineHost.SetField(ui.AddComponent<TrackCameraBlur>(), "m_blitMaterial", new Material(Shader.Find("Blur")));
		ui.SetActive(true);

		EngineHost.RunFrame();

		string frame = "UICamera frame " + Time.frameCount;
		// Two rounds of material passes 0 then 1 blur this frame's UI camera image into the track
		// camera's texture. The camera's own screen keeps the unblurred frame.
		Assert.Equal("Blur#1(Blur#0(Blur#1(Blur#0(" + frame + "))))", TrackCamera.RenderTexture.image);
		Assert.Equal(frame, camera.screen.image);
	}

	[Fact]
	public void MatchHistoryGridShowsAnEntryPerRow()
	{
		Game game = StartGame();
		GameObject go = new GameObject("MatchHistory");
		go.SetActive(false);
		UIEventMatchHistoryGrid grid = go.AddComponent<UIEventMatchHistoryGrid>();
		// The prefab is loaded from this resource path once the object becomes active.
		EngineHost.SetField(grid, "m_matchHistoryGridEntryPrefabName", "UI/MatchHistoryGridEntry");
		go.SetActive(true);
		Assert.Equal("MatchHistoryGridEntry", grid.GridEntryPrefab.name);

		// Routed twice, yet the grid holds five rows, not ten, so a refresh replaces the data.
		EventRouter.Global.RouteEvent(UIEventCode.Screen_RefreshContent);
		EventRouter.Global.RouteEvent(UIEventCode.Screen_RefreshContent);

		IList<TestMatchHistoryData> rows = (IList<TestMatchHistoryData>)grid.GridDataSource;
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, rows.Select(r => r.Position));
		// Scores are not fixed; only their range is checked.
		Assert.All(rows, r => Assert.InRange(r.Score, -100, 99));
		Assert.Equal(5, go.transform.childCount);
		// One child per row, with the last one active.
		Assert.True(go.transform.GetChild(4).gameObject.activeSelf);
	}
}
