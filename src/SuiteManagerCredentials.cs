namespace Caldalix.Host.SuiteManager
{
    using Caldalix.Suite.Authentication;

    /// <summary>
    /// The credentials of a Suite Manager session.
    /// </summary>
    public class SuiteManagerCredentials : AppCredentials
    {
    }
}
