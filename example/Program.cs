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

		// The game's root object, then its debug panel opened.
		new GameObject("Game").AddComponent<Game>();
		EngineHost.RunFrame();
		DebugPanel.Instance.Visible = true;
		EngineHost.RunFrame();
		Console.WriteLine("Debug panel:");
		foreach (string line in EngineHost.GuiLines)
		{
			Console.WriteLine("  " + line);
		}
	}
}
