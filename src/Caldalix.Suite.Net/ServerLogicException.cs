namespace Caldalix.Suite.Net
{
    using System;

    /// <summary>
    /// The server refused a command; the message is the server's.
    /// </summary>
    public class ServerLogicException : Exception
    {
        public ServerLogicException(string message)
            : base(message)
        {
        }
    }
}
