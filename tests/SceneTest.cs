using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: an empty scene and a new global event router.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		EngineHost.Reset();
		typeof(EventRouter).GetField("s_global", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new EventRouter());
	}

	public virtual void Dispose()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// An inactive object with the component, its serialized fields set, then activated.
	/// </summary>
	protected static T Load<T>(string name, params object[] fields) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			EngineHost.SetField(component, (string)fields[i], fields[i + 1]);
		}
		go.SetActive(true);
		return component;
	}

	protected static string CaptureLog(Action action)
	{
		TextWriter original = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(original);
		}
		return log.ToString();
	}
}
