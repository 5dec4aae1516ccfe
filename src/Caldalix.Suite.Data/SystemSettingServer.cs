namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Serves the system settings to the suite's programs; handed to the Authenticator at start,
    /// it has no members yet.
    /// </summary>
    public class SystemSettingServer
    {
    }
}
