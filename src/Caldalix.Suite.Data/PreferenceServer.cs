namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Serves the user's preferences to the suite's programs; handed to the Authenticator at start,
    /// it has no members yet.
    /// </summary>
    public class PreferenceServer
    {
    }
}
