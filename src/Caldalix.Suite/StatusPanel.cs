/*
 * A status line control that exposes the text of its two labels as properties and forwards Info
 * link clicks as InfoClicked; as an IStatusService a form can register it and clear its status.
 */
namespace Caldalix.Suite
{
    using System;
    using System.Windows.Forms;

    using Caldalix.UI;

    /// <summary>
    /// The status line at the foot of the main window: the status text on the left, then the
    /// signed-in login name and an Info link on the right.
    /// </summary>
    public class StatusPanel : UserControl, IStatusService
    {
        private Label statusLabel;
        private Label loginNameLabel;
        private ChamLinkLabel infoLinkLabel;

        public StatusPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised when the user clicks the Info link.
        /// </summary>
        public event EventHandler InfoClicked;

        public string Status
        {
            get { return this.statusLabel.Text; }
            set { this.statusLabel.Text = value; }
        }

        public string LoginName
        {
            get { return this.loginNameLabel.Text; }
            set { this.loginNameLabel.Text = value; }
        }

        public void ClearStatusText()
        {
            this.Status = "";
        }

        private void infoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.InfoClicked != null)
            {
                this.InfoClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Docking runs from the last control added to the first, so infoLinkLabel takes the right
        /// edge, loginNameLabel sits left of it and statusLabel fills the rest; changing the Add
        /// order moves them.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new Label();
            this.loginNameLabel = new Label();
            this.infoLinkLabel = new ChamLinkLabel();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = DockStyle.Fill;
            this.statusLabel.Name = "statusLabel";
            // 
            // loginNameLabel
            // 
            this.loginNameLabel.AutoSize = true;
            this.loginNameLabel.Dock = DockStyle.Right;
            this.loginNameLabel.Name = "loginNameLabel";
            // 
            // infoLinkLabel
            // 
            this.infoLinkLabel.AutoSize = true;
            this.infoLinkLabel.Dock = DockStyle.Right;
            this.infoLinkLabel.Name = "infoLinkLabel";
            this.infoLinkLabel.Text = "Info";
            this.infoLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.infoLinkLabel_LinkClicked);
            // 
            // StatusPanel
            // 
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.loginNameLabel);
            this.Controls.Add(this.infoLinkLabel);
            this.Name = "StatusPanel";
            this.ResumeLayout(false);
        }
    }
}
