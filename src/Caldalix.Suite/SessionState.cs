namespace Caldalix.Suite
{
    using Caldalix.Suite.Authentication;

    /// <summary>
    /// What the program knows of the signed-in session; one per process.
    /// </summary>
    public class SessionState
    {
        private static readonly SessionState instance = new SessionState();

        private SessionState()
        {
        }

        /// <summary>
        /// The signed-in user, or null before sign-in.
        /// </summary>
        public AppCredentials AppCredentials { get; set; }

        /// <summary>
        /// Set by modules that change data on the server, so closing asks it to refresh its caches.
        /// </summary>
        public bool SessionDataChanged { get; set; }

        public static SessionState GetInstance()
        {
            return instance;
        }
    }
}
