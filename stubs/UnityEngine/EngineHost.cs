// Stand-in for the Unity engine (not Unity): the host's part. It calls the scripts' messages
// (Awake, OnEnable, Start, Update, LateUpdate, coroutines, rendering, OnGUI, OnDestroy)
// the way the engine's player loop does, one frame at a time with a fixed time step, and sets
// serialized fields by name as a scene load does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Coroutine
		{
			public MonoBehaviour Owner;
			public string Name;
			public IEnumerator Routine;
		}

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		private static Dictionary<string, MethodInfo> s_messages = new Dictionary<string, MethodInfo>();
		private const BindingFlags kAnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// The fixed length of one frame, in seconds.
		/// </summary>
		public static float TimeStep = 1f / 60f;

		/// <summary>
		/// Sets a serialized field of a component or asset by name, as a scene load does.
		/// </summary>
		public static void SetField(object target, string fieldName, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(fieldName, kAnyInstance | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(target, value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, fieldName);
		}

		/// <summary>
		/// Clicks the IMGUI button with this label in the next frame's OnGUI.
		/// </summary>
		public static void Click(string label)
		{
			GUI.s_clicks.Add(label);
		}

		/// <summary>
		/// What OnGUI drew in the last frame, a line per label, button or text area.
		/// </summary>
		public static IList<string> GuiLines { get { return GUI.s_lines; } }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				RunFrame();
			}
		}

		public static void RunFrame()
		{
			Time.s_time += TimeStep;
			Time.s_frameCount++;
			GL.s_vertices.Clear();
			List<MonoBehaviour> behaviours = LiveBehaviours();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.m_started && IsLive(behaviour))
				{
					behaviour.m_started = true;
					Send(behaviour, "Start");
				}
			}
			ForEachLive(behaviours, "Update");
			foreach (Coroutine coroutine in s_coroutines.ToArray())
			{
				if (!s_coroutines.Contains(coroutine))
				{
					continue;
				}
				if (!IsLive(coroutine.Owner) || !coroutine.Routine.MoveNext())
				{
					s_coroutines.Remove(coroutine);
				}
			}
			ForEachLive(behaviours, "LateUpdate");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (IsLive(behaviour))
				{
					Render(behaviour);
				}
			}
			GUI.BeginFrame();
			ForEachLive(LiveBehaviours(), "OnGUI");
			GUI.s_clicks.Clear();
		}

		private static void Render(MonoBehaviour behaviour)
		{
			Send(behaviour, "OnRenderObject");
			Camera camera = behaviour.GetComponent<Camera>();
			if (camera != null && Find(behaviour.GetType(), "OnRenderImage") != null)
			{
				// The frame goes to the display unchanged unless the image effect writes it.
				RenderTexture source = camera.Render();
				Invoke(Find(behaviour.GetType(), "OnRenderImage"), behaviour, new object[] { source, camera.screen });
			}
		}

		/// <summary>
		/// Destroys every object, so the next scene starts empty.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go && go.transform.parent == null)
				{
					Object.Destroy(go);
				}
			}
			s_objects.Clear();
			s_coroutines.Clear();
			GUI.s_clicks.Clear();
			GUI.s_lines.Clear();
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { Owner = owner, Name = name, Routine = routine };
			if (routine.MoveNext())
			{
				s_coroutines.Add(coroutine);
			}
		}

		internal static void Activate(Behaviour behaviour)
		{
			if (!behaviour.m_awoken)
			{
				behaviour.m_awoken = true;
				Send(behaviour, "Awake");
			}
			if (behaviour.enabled && IsLive(behaviour))
			{
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Send(Component target, string message)
		{
			MethodInfo method = Find(target.GetType(), message);
			if (method != null)
			{
				Invoke(method, target, null);
			}
		}

		/// <summary>
		/// Calls a script's method, letting what it throws through as itself.
		/// </summary>
		internal static object Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		private static MethodInfo Find(Type type, string message)
		{
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!s_messages.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethod(message, kAnyInstance | BindingFlags.DeclaredOnly);
				}
				s_messages[key] = method;
			}
			return method;
		}

		private static bool IsLive(Behaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component component in go.m_components)
					{
						MonoBehaviour behaviour = component as MonoBehaviour;
						if (behaviour != null && behaviour.enabled)
						{
							behaviours.Add(behaviour);
						}
					}
				}
			}
			return behaviours;
		}

		private static void ForEachLive(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (IsLive(behaviour))
				{
					Send(behaviour, message);
				}
			}
		}
	}
}
