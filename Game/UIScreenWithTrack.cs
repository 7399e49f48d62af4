// ----------------------------------------------------
// UIScreenWithTrack.cs
// 
// - Helper UiScreen class that handles loading/unloading the track
// ----------------------------------------------------

using UnityEngine;

public class UIScreenWithTrack : ScreenBase {
  private bool m_trackUnloadRequested; // deal with loading/unloading timing issues
  
  public UIScreenWithTrack() {
  }

  /// <summary>
  /// Subscribes to Track_Loaded on every transition in, so OnTrackLoaded runs for any track load
  /// routed globally while this screen is shown.
  /// </summary>
  public override void OnWillTransitionIn() {
    base.OnWillTransitionIn();
    m_eventSubscriptions.Add(EventRouter.Global.Subscribe(OnTrackLoaded, UIEventCode.Track_Loaded));
  }

  public override void OnHasTransitionedOut() {
    base.OnHasTransitionedOut();
    // Frees assets only after the screen has fully transitioned out, and only if UnloadTrack ran.
    // The flag is then cleared so later transitions don't unload again.
    if (m_trackUnloadRequested) {
      Resources.UnloadUnusedAssets();
      m_trackUnloadRequested = false;
    }
  }

  protected void LoadTrack(ChallengeData challengeData) {
    EventRouter.Global.RouteEvent(UIEventCode.Track_Load, challengeData);
  }
  protected void UnloadTrack(bool enableUIBackground = true) {
    // Sets the flag that OnHasTransitionedOut checks, putting the asset release off until the
    // transition out is finished.
    m_trackUnloadRequested = true;
    EventRouter.Global.RouteEvent(UIEventCode.Track_Unload);
    EventRouter.Global.RouteEvent(UIEventCode.BackgroundVFX_Play);
    EventRouter.Global.RouteEvent(UIEventCode.TrackCamera_SetMode, TrackCamera.Mode.UIBackground);
  }

  /// <summary>
  /// Undoes UnloadTrack's setup: it stops the background VFX and moves the camera from UIBackground
  /// to TrackView. Overrides should call this base method to keep that switch.
  /// </summary>
  protected virtual void OnTrackLoaded(System.Enum evt, object parameter) {
    EventRouter.Global.RouteEvent(UIEventCode.BackgroundVFX_Stop);
    EventRouter.Global.RouteEvent(UIEventCode.TrackCamera_SetMode, TrackCamera.Mode.TrackView);
  }
}
