/// <summary>
/// Audio event names, holding only Play_Music and Stop_Music.
/// </summary>
public enum AudioEventCode
{
    Play_Music,
    Stop_Music,
}
