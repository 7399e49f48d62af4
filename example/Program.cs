// The start. Unity is the host of these scripts and no registry serves it, so this program does
// the engine's part: it loads the boot scene as the scene file would, runs frames, and loads the
// crash-report SDK's integrations as that SDK does.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// BootScene: its object, the two platform canvases and the serialized references.
		GameObject iOSCanvas = new GameObject("iOSCanvas");
		GameObject androidCanvas = new GameObject("AndroidCanvas");
		androidCanvas.AddComponent<Canvas>().enabled = false;
		iOSCanvas.AddComponent<Canvas>();
		GameObject boot = new GameObject("BootScene");
		boot.SetActive(false);
		BootScene bootScene = boot.AddComponent<BootScene>();
		EngineHost.SetField(bootScene, "m_iOSCanvas", iOSCanvas.GetComponent<Canvas>());
		EngineHost.SetField(bootScene, "m_androidCanvas", androidCanvas.GetComponent<Canvas>());
		boot.SetActive(true);
		EngineHost.RunFrames(3);
		Console.WriteLine("Boot scene: iOS canvas shown: {0}, Android canvas shown: {1}",
			iOSCanvas.GetComponent<Canvas>().enabled, androidCanvas.GetComponent<Canvas>().enabled);

		// The crash-report SDK loads each integration through its private static Instance.
		Console.WriteLine("Traceback integrations:");
		foreach (Type type in typeof(BootScene).Assembly.GetTypes())
		{
			if (type.IsAbstract || !typeof(Soomla.Traceback.NativeTracebackIntegration).IsAssignableFrom(type))
			{
				continue;
			}
			PropertyInfo instance = type.GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static);
			Soomla.Traceback.NativeTracebackIntegration integration = (Soomla.Traceback.NativeTracebackIntegration)instance.GetValue(null);
			Console.WriteLine("  {0} ({1}) {2}: {3}", integration.GetIntegrationName(), integration.GetIntegrationDisplayName(),
				integration.GetIntegrationVersion(), string.Join(", ", integration.GetDependencies()));
		}

		// The offers SDK's session configuration, as the game hands it to the SDK.
		RalviNex.SRSessionConfigurationBuilder session = new RalviNex.SRSessionConfigurationBuilder()
			.withUILocale("en").withNewUserFlag(true).withTags(new[] { "racer", "vip" })
			.withKeyValues(new Dictionary<string, string> { { "garage", "3" } });
		Console.WriteLine("Offers session: " + session.serialise());

		// The game's root object: it logs in to the server and receives the player's data. Then
		// its debug panel is opened with its Debug button, and shows from the next frame.
		new GameObject("Game").AddComponent<Game>();
		EngineHost.RunFrame();
		EngineHost.Click("Debug");
		EngineHost.RunFrames(2);
		Console.WriteLine("Debug panel:");
		foreach (string line in EngineHost.GuiLines)
		{
			Console.WriteLine("  " + line);
		}

		// One daily gift claimed; the server answers on a later frame.
		EventRouter.Global.Subscribe(delegate(Enum evt, object claim)
		{
			LadderPrize reward = (LadderPrize)((Dictionary<string, object>)claim)["reward"];
			Console.WriteLine("Daily gift claimed: {0} {1}", reward.Type, reward.GetPrizeValueAsString());
		}, GameEventCode.DailyReward_ClaimFinished);
		EventRouter.Global.RouteEvent(GameEventCode.DailyReward_Claim);
		EngineHost.RunFrames(2);
		Console.WriteLine("Daily Reward section after the claim:");
		PrintSection("Daily Reward");
	}

	private static void PrintSection(string name)
	{
		bool inSection = false;
		foreach (string line in EngineHost.GuiLines)
		{
			if (line.StartsWith("== "))
			{
				inSection = line == "== " + name + " ==";
			}
			if (inSection)
			{
				Console.WriteLine("  " + line);
			}
		}
	}
}
