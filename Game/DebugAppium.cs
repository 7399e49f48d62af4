using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Debug panel section that lets a tester arm recording of a test script, clear it, send it off and
/// view it, and tags the script with screen names as screens appear.
/// </summary>
public class DebugAppium : MonoBehaviour
{
    /// <summary>
    /// Only an armed flag: the buttons flip it, and recording actually starts or stops in
    /// OnDebugPanelVisibilityChanged when the panel is hidden or shown.
    /// </summary>
    private bool							m_recordWhenDebugPanelClosed;
    /// <summary>
    /// Each router subscription is kept so OnDestroy can dispose it.
    /// </summary>
    private List<RouterSubscription>		m_eventSubscriptions = new List<RouterSubscription>();
    private Vector2							m_vScrollPosition = new Vector2(0f, 0f);


    /// <summary>
    /// Called before first frame. Register the debug panel section and event handlers
    /// </summary>
    private void Start()
    {
        // Register debug panel
        DebugPanel.RegisterSection("Appium", 90, RenderDebugPanel);
        DebugPanel.VisibilityChanged += this.OnDebugPanelVisibilityChanged;

        // register for interesting events
        m_eventSubscriptions.Add(EventRouter.Global.Subscribe(OnScreenHasTransitionedIn, UIEventCode.Screen_HasTransitionedIn));
    }

    /// <summary>
    /// Called when the component is destroyed
    /// </summary>
    private void OnDestroy()
    {
        // Skipped when the DebugPanel singleton no longer exists, so teardown does not call into a
        // panel that is already gone.
        if(ZalnoviaSingleton<DebugPanel>.Exists)
        {
            DebugPanel.UnregisterSection("Appium");
            DebugPanel.VisibilityChanged -= this.OnDebugPanelVisibilityChanged;
        }

        // Disposes each subscription, then clears the list, so handlers stop firing after this
        // component is destroyed.
        int length = m_eventSubscriptions.Count;
        for(int i=0;i<length;i++)
        {
            m_eventSubscriptions[i].Dispose();
        }

        m_eventSubscriptions.Clear();
    }

    private void RenderDebugPanel()
    {
        GUILayout.BeginVertical();

        GUILayout.BeginHorizontal();
        // The label reflects the armed flag; pressing either button changes no recording state
        // until the panel is next hidden.
        if(!m_recordWhenDebugPanelClosed)
        {
            if(GUILayout.Button("Start Recording") == true)
            {
                m_recordWhenDebugPanelClosed = true;
            }
        }
        else
        {
            if(GUILayout.Button("Stop Recording") == true)
            {
                m_recordWhenDebugPanelClosed = false;
            }
        }

        if(GUILayout.Button("Clear") == true)
        {
            ZalnoviaAppium.Clear();
        }

        if(GUILayout.Button("Save") == true)
        {
            // Sends the current recorded script under the name SmokeTest.feature.
            ZalnoviaEmail.Send(string.Empty, "SmokeTest.feature", ZalnoviaAppium.TestScript, false);
        }

        GUILayout.EndHorizontal();

        // script
        m_vScrollPosition = GUILayout.BeginScrollView(m_vScrollPosition, GUILayout.Height(250f));

        // The skin is shared by all GUI text areas, so the setting is saved and restored; wrapping
        // is turned off only for the script.
        bool oldWrapping = GUI.skin.textArea.wordWrap;
        GUI.skin.textArea.wordWrap = false;

        GUILayout.TextArea(ZalnoviaAppium.TestScript);

        GUI.skin.textArea.wordWrap = oldWrapping;
        GUILayout.EndScrollView();

        GUILayout.EndVertical();
    }

    private void OnDebugPanelVisibilityChanged(bool isVisible)
    {
        // Recording runs only while the panel is hidden and armed; showing the panel, or hiding it
        // while unarmed, stops it.
        if(!isVisible && m_recordWhenDebugPanelClosed)
        {
            ZalnoviaAppium.StartRecording();
        }
        else
        {
            ZalnoviaAppium.StopRecording();
        }
    }

    private void OnScreenHasTransitionedIn(Enum evt, object parameter)
    {
        ScreenBase screen = parameter as ScreenBase;
        // Events whose parameter is not a ScreenBase are ignored.
        if(screen == null)
        {
            return;
        }

        // ignore common screens we don't care about
        if(screen.name == "TrackViewScreen" || screen.name == "ChallengeCardScreen" || screen.name == "BottomBarScreen" || screen.name == "TopBarScreen" || screen.name == "NetworkRequestScreen" || screen.name == "RaceScenarioIntroScreen")
        {
            return;
        }

        // A screen named Garage, for example, adds the comment "Garage screen" to the script.
        ZalnoviaAppium.AddComment(screen.name + " screen");
    }
}
