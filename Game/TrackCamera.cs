using System;
using UnityEngine;

/// <summary>
/// The camera that films the track into a shared render texture: behind the menus as their
/// background, or as the track view itself.
/// </summary>
public class TrackCamera : MonoBehaviour
{
    public enum Mode
    {
        UIBackground,
        TrackView,
    }

    private static RenderTexture s_renderTexture;

    private Mode m_mode = Mode.UIBackground;
    private RouterSubscription m_modeSubscription;

    public static RenderTexture RenderTexture { get { return s_renderTexture; } }

    public Mode CurrentMode { get { return m_mode; } }

    private void Awake()
    {
        s_renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
        m_modeSubscription = EventRouter.Global.Subscribe(OnSetMode, UIEventCode.TrackCamera_SetMode);
    }

    private void OnDestroy()
    {
        m_modeSubscription.Dispose();
    }

    private void OnSetMode(Enum evt, object parameter)
    {
        m_mode = (Mode)parameter;
    }
}
