/// <summary>
/// UI event names for background effects, rewarded-ad prompts, screen transitions, track loading
/// and the track camera.
/// </summary>
public enum UIEventCode
{
    BackgroundVFX_Play,
    BackgroundVFX_Stop,
    RewardedAd_ClaimUIClosed,
    RewardedAd_Dismiss,
    RewardedAd_WatchAd,
    Screen_HasTransitionedIn,
    Screen_RefreshContent,
    TrackCamera_SetMode,
    Track_Load,
    Track_Loaded,
    Track_Unload,
}
