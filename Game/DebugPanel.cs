/*
 * Keeps a static list of named debug sections, ordered by priority, and a singleton component that
 * draws them through Unity's immediate-mode GUI on each OnGUI pass. Because the list is static,
 * registering or removing a section needs no panel instance. Showing and hiding go through
 * Visible, which raises VisibilityChanged only when the value really changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game debug panel: while visible it draws a Close button and every registered section,
/// highest priority first; while hidden, a Debug button that shows it.
/// </summary>
public class DebugPanel : ZalnoviaSingleton<DebugPanel>
{
    private class Section
    {
        public string name;
        public int priority;
        public Action render;
    }

    private static List<Section> s_sections = new List<Section>();

    public static event Action<bool> VisibilityChanged;

    private bool m_visible;

    public static void RegisterSection(string name, int priority, Action render)
    {
        // Removing any section with the same name first means registering a name again replaces it
        // instead of adding a duplicate.
        UnregisterSection(name);
        // The new section goes before the first one of lower priority, so equal priorities keep
        // their registration order; e.g. priorities 5, 3 plus a new 3 give 5, 3, new 3.
        int index = s_sections.FindIndex(s => s.priority < priority);
        s_sections.Insert(index < 0 ? s_sections.Count : index, new Section { name = name, priority = priority, render = render });
    }

    public static void UnregisterSection(string name)
    {
        s_sections.RemoveAll(s => s.name == name);
    }

    public bool Visible
    {
        get { return m_visible; }
        set
        {
            if (m_visible != value)
            {
                m_visible = value;
                if (VisibilityChanged != null)
                {
                    VisibilityChanged(value);
                }
            }
        }
    }

    private void OnGUI()
    {
        if (!m_visible)
        {
            if (GUILayout.Button("Debug"))
            {
                Visible = true;
            }
            return;
        }
        if (GUILayout.Button("Close"))
        {
            Visible = false;
            // Returning here skips drawing the sections in the pass that closes the panel.
            return;
        }
        // Iterating a copy lets a render callback register or unregister sections while drawing.
        foreach (Section section in s_sections.ToArray())
        {
            GUILayout.Label("== " + section.name + " ==");
            section.render();
        }
    }
}
