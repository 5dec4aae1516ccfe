namespace Caldalix.Suite.Data
{
    /// <summary>
    /// The database platform of the server that the user signed in to.
    /// </summary>
    public class DatabasePlatform
    {
        /// <summary>
        /// The platform name that the server gives at sign-in.
        /// </summary>
        public string DisplayText { get; set; }
    }
}
