namespace Caldalix.Suite.Net
{
    using System.Xml;

    /// <summary>
    /// Reads the values out of a server reply.
    /// </summary>
    public class XmlTraverser
    {
        private XmlDocument document;

        public XmlTraverser(XmlDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// The text of the reply's element of that name.
        /// </summary>
        public string GetSimpleStringValue(string name)
        {
            XmlNode node = this.document.DocumentElement.SelectSingleNode(name);
            if (node == null)
            {
                throw new ServerLogicException("The server's reply holds no " + name + ".");
            }
            return node.InnerText;
        }
    }
}
