namespace Caldalix.Suite.Admin
{
    using System.Windows.Forms;

    /// <summary>
    /// A summary page of the server, shown in a browser that fills the control.
    /// </summary>
    public class AdminSummary : UserControl
    {
        private WebBrowser webBrowser;

        public AdminSummary()
        {
            this.webBrowser = new WebBrowser();
            this.webBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser);
            this.Text = "Summary";
        }

        public WebBrowser WebBrowser
        {
            get { return this.webBrowser; }
        }

        /// <summary>
        /// Loads the summary anew.
        /// </summary>
        public virtual void RefreshSummary()
        {
        }
    }
}
