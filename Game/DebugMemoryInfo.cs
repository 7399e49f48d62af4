/*
 * Shows managed memory and garbage collection figures in a section of a debug panel. Start
 * registers RenderDebugPanel as that section's draw callback and starts a stopwatch. Each redraw
 * reads the heap size and checks whether a new collection has happened. A button times forced
 * collections. OnDestroy removes the section only while the panel singleton still exists.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class DebugMemoryInfo : MonoBehaviour
{
    private float m_gcMilliseconds = 0;
    private Stopwatch m_gcCountStopwatch = new Stopwatch();
    private int m_millisecondsSinceLastGC = 0;
    private long m_gcCount = 0;

    private void Start()
    {
        DebugPanel.RegisterSection("Memory Info", 90, RenderDebugPanel);
        m_gcCountStopwatch.Start();
    }

    private void OnDestroy()
    {
        // Don't unregister on quit, since DebugPanel may have been already destroyed beforehand
        if (ZalnoviaSingleton<DebugPanel>.Exists)
        {
            DebugPanel.UnregisterSection("Memory Info");
        }
    }

    public void RenderDebugPanel()
    {
        GUILayout.BeginVertical();

        string memText;
        // The value is scaled once per step by integer division. For example, 3,500,000 bytes
        // becomes 3417 KB. That is at least 1024, so it shows as 3417/1024 = "3.34MB". D4 pads
        // small values, so 512 bytes shows as "0512B".
        int memBytes = (int)System.GC.GetTotalMemory(false);
        if (memBytes < 1024)
        {
            memText = String.Format("Used Memory: {0:D4}B", memBytes);
        }
        else
        {
            memBytes = memBytes / 1024;
            if (memBytes < 1024)
            {
                memText = String.Format("Used Memory: {0:D4}KB", memBytes);
            }
            else
            {
                memText = String.Format("Used Memory: {0:F2}MB", memBytes / 1024.0f);
            }
        }

        GUILayout.Label(memText);

        // The generation-0 count rises with every collection, so any collection seen since the
        // last redraw restarts the stopwatch. The value shown is therefore the gap between the
        // last two collections that a redraw noticed, not a live timer.
        if (System.GC.CollectionCount(0) != m_gcCount)
        {
            m_gcCount = System.GC.CollectionCount(0);
            m_millisecondsSinceLastGC = (int)m_gcCountStopwatch.ElapsedMilliseconds;
            m_gcCountStopwatch.Stop();
            m_gcCountStopwatch.Reset();
            m_gcCountStopwatch.Start();
        }
        
        GUILayout.Label(String.Format("Seconds since last Garbage Collection: {0:F2}", m_millisecondsSinceLastGC / 1000.0f));

        GUILayout.BeginHorizontal();

        if (GUILayout.Button("Measure"))
        {
            MeasureBaseLevelGC();
        }
        GUILayout.Label(String.Format("Base level garbage collect: {0:0.00}ms", m_gcMilliseconds));

        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }

    public void MeasureBaseLevelGC()
    {
        Stopwatch watch = new Stopwatch();

        // This first collection clears any garbage already on the heap. The timed loop then
        // measures only collections of an already-collected heap.
        GC.Collect();

        watch.Start();
        for (int i = 0; i < 100; ++i)
        {
            GC.Collect();
        }
        watch.Stop();

        // ElapsedMilliseconds is whole milliseconds, so the average has 0.01 ms resolution. For
        // example, a 57 ms total gives 0.57 ms.
        m_gcMilliseconds = watch.ElapsedMilliseconds / 100.0f;

    }
}
