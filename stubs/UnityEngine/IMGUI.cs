// Stand-in for the Unity engine (not Unity): immediate-mode GUI drawn as lines of text that the
// host reads; a button answers true in the frame the host clicks its label.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public bool wordWrap = true;
	}

	public class GUISkin
	{
		public GUIStyle textArea = new GUIStyle();
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		internal static List<string> s_lines = new List<string>();
		internal static List<string> s_clicks = new List<string>();

		public static bool enabled = true;
		public static GUISkin skin = new GUISkin();

		internal static void BeginFrame()
		{
			s_lines.Clear();
			enabled = true;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }

		public static void Label(string text)
		{
			GUI.s_lines.Add(text);
		}

		public static string TextArea(string text)
		{
			GUI.s_lines.AddRange(text.Split('\n'));
			return text;
		}

		public static bool Button(string text)
		{
			GUI.s_lines.Add(GUI.enabled ? "[" + text + "]" : "[" + text + "] (disabled)");
			return GUI.enabled && GUI.s_clicks.Contains(text);
		}
	}
}
