namespace Caldalix.Suite.Net
{
    using System.Configuration;
    using System.Windows.Forms;

    using Caldalix.UI;

    /// <summary>
    /// Sends a browser to pages of the server.
    /// </summary>
    public class BrowserManager
    {
        /// <summary>
        /// The full address of a page given relative to the ServerUrl appSetting.
        /// </summary>
        public string GetBSIWebUrl(string relative)
        {
            using (TraceUtil.TraceMethod(relative))
            {
                return ConfigurationManager.AppSettings["ServerUrl"] + relative;
            }
        }

        public void NavigateToBSIWebUrl(WebBrowser browser, string url)
        {
            using (TraceUtil.TraceMethod(browser, url))
            {
                browser.Navigate(url);
            }
        }
    }
}
