/// <summary>
/// Connection stages for the REST API, starting from Unknown at zero.
/// </summary>
public enum RESTAPIConnectionState
{
    Unknown,
    Factory,
    Register,
    Login,
    Refresh,
    Access
}
