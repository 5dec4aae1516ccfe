namespace Caldalix.Suite.Authentication
{
    using Caldalix.Suite.Data;

    /// <summary>
    /// Who signed in, and to which database; filled from the server's sign-in reply.
    /// </summary>
    public class AppCredentials
    {
        public string LoginName { get; set; }

        public string UserFullName { get; set; }

        public int UserId { get; set; }

        public string DatabaseIdentifier { get; set; }

        public DatabasePlatform DatabasePlatform { get; set; }
    }
}
