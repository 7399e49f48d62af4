/// <summary>
/// Names music clips; None is -1, so FrontendMusic takes the value zero.
/// </summary>
public enum MusicClipName
{
    None = -1,

    FrontendMusic
}
