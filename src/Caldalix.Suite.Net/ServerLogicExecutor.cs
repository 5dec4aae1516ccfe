namespace Caldalix.Suite.Net
{
    using System.Configuration;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Runs a command on a servlet of the server, set by the ServerUrl appSetting. One cookie
    /// container serves every call, so the session that sign-in opens is carried.
    /// </summary>
    public class ServerLogicExecutor
    {
        private static CookieContainer cookies = new CookieContainer();

        private StringBuilder parameters = new StringBuilder();

        public string ServerSideObject { get; set; }

        public string ServerCommand { get; set; }

        public void AddServerParam(string name, string value)
        {
            this.parameters.Append("&" + WebUtility.UrlEncode(name) + "=" + WebUtility.UrlEncode(value));
        }

        /// <summary>
        /// Posts the command and its params, and returns the reply; a reply holding an ERROR
        /// element throws a ServerLogicException with its text.
        /// </summary>
        public XmlTraverser Execute()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(
                ConfigurationManager.AppSettings["ServerUrl"] + "servlet/" + this.ServerSideObject);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes("cmd=" + WebUtility.UrlEncode(this.ServerCommand) + this.parameters);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            XmlDocument reply = new XmlDocument();
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                reply.Load(stream);
            }
            XmlNode error = reply.DocumentElement.SelectSingleNode("ERROR");
            if (error != null)
            {
                throw new ServerLogicException(error.InnerText);
            }
            return new XmlTraverser(reply);
        }

        public static XmlTraverser ExecCommand(string serverSideObject, string command)
        {
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = serverSideObject;
            executor.ServerCommand = command;
            return executor.Execute();
        }
    }
}
