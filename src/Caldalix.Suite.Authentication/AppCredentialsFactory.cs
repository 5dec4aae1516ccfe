namespace Caldalix.Suite.Authentication
{
    using System;

    using Caldalix.UI;

    /// <summary>
    /// Creates the credentials of the program's own type, which derives from AppCredentials.
    /// </summary>
    public class AppCredentialsFactory
    {
        private Type credentialsType;

        public AppCredentialsFactory(Type credentialsType)
        {
            this.credentialsType = credentialsType;
        }

        public AppCredentials Create()
        {
            return (AppCredentials)GenericFactory.Create(this.credentialsType, null);
        }
    }
}
