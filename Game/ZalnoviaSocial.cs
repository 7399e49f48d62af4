/// <summary>
/// Nests ESocialProvider, an enum with a single provider value.
/// </summary>
public class ZalnoviaSocial
{
    public enum ESocialProvider
    {
        k_eFacebook,
    }
}
