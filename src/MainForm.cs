/*
 * Main window shown once login succeeds. The constructor builds the designer layout and hands
 * ContentPanel to a ModulesController, which fills it with the module home page and module views.
 * It also registers the status panel as the form's IStatusService, so the controller can reach it
 * later through FindForm. While closing, FormClosing asks the server to refresh its caches if
 * session data changed, and OnClosed then sends a logout. F1 help fetches its path from the
 * server.
 */
namespace Caldalix.Host.SuiteManager
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Caldalix.Suite;
	using Caldalix.Suite.Admin;
	using Caldalix.UI;
	using Caldalix.Suite.Net;

	/// <summary>
	/// Main form that is initially shown by the host program.
	/// </summary>
	public class MainForm : ChamForm
	{
        private System.ComponentModel.Container components;
        private Caldalix.UI.ChamPanel bottomPanel;
        private Caldalix.Suite.StatusPanel statusPanel;
        /// <summary>
        /// Panel the ModulesController builds its front page and module panels into.
        /// </summary>
        protected Caldalix.UI.ChamPanel ContentPanel;
        private Caldalix.UI.ChamHelpProvider helpSuiteMan;
        private ModulesController modulesController;


        public MainForm()
		{
            using (TraceUtil.TraceMethod())
            {
                this.InitializeComponent();

                // Must follow InitializeComponent, which creates ContentPanel. The controller adds
                // its panels to ContentPanel during construction.
                this.modulesController = new ModulesController(this.ContentPanel);
                statusPanel.InfoClicked += new EventHandler(this.statusPanel_InfoClicked);

                // The designer leaves LoginName empty, so it is filled here. This needs
                // AppCredentials to be set, which holds only after authentication has succeeded.
                statusPanel.LoginName = SessionState.GetInstance().AppCredentials.LoginName;
                // Registering the panel under IStatusService lets the controller look it up and
                // clear its text whenever a module is launched or closed.
                this.ServiceContainer.AddService(typeof(IStatusService), this.statusPanel);
            }
        }

        private void statusPanel_InfoClicked(object sender, System.EventArgs e)
        {
            // Each click builds a new details window and docklet. Show is modeless, so the main
            // form stays usable and several summaries can be open at once.
            Caldalix.Suite.Admin.DetailsForm detailsForm = new DetailsForm();
            detailsForm.Text = "Application Info Summary";

            InfoSummaryDocklet infoSummary = new InfoSummaryDocklet();
            detailsForm.AddTab(infoSummary);
            infoSummary.RefreshSummary();
            detailsForm.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bottomPanel = new Caldalix.UI.ChamPanel();
            this.statusPanel = new Caldalix.Suite.StatusPanel();
            this.ContentPanel = new Caldalix.UI.ChamPanel();
            this.helpSuiteMan = new Caldalix.UI.ChamHelpProvider();
            this.BackPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.ContentPanel);
            this.BackPanel.Controls.Add(this.bottomPanel);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(817, 485);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.statusPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 469);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.bottomPanel.Size = new System.Drawing.Size(817, 16);
            this.bottomPanel.TabIndex = 1;
            // 
            // statusPanel
            // 
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(0, 0);
            this.statusPanel.LoginName = "";
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(805, 16);
            this.statusPanel.Status = "";
            this.statusPanel.TabIndex = 0;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(817, 469);
            this.ContentPanel.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(825, 519);
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suite Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            this.BackPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnClosed(EventArgs e)
        {
            using (TraceUtil.TraceMethod(e))
            {
                // The logout is best effort. A failure is traced rather than rethrown, so
                // base.OnClosed still runs and the close completes.
                try
                {
                    ServerLogicExecutor exec = new ServerLogicExecutor();
                    exec.ServerSideObject = "com.bsi.servlets.AdminServlet";
                    exec.ServerCommand = "logout";

                    exec.Execute();
                }
                catch (Exception ex)
                {
                    TraceUtil.TraceException(ex, true);
                }

                base.OnClosed(e);
            }

        }

        private void MainForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            string helpfile = null;
            try
            {
                XmlTraverser xmlTraverser = ServerLogicExecutor.ExecCommand("com.bsi.servlets.AdminServlet", "suitemanhelppath");
                helpfile = xmlTraverser.GetSimpleStringValue("HELPFILEPATHROOT_SUITEMAN");

                if (helpfile != null && helpfile.ToLower().IndexOf(".htm") != -1) //in case the admin entered a specific .htm file
                {
                    int index = helpfile.LastIndexOf("/");
                    if (index == -1)//didnt find / so now look for \
                    {
                        // This falls back for Windows paths: "C:\help\main.htm" becomes
                        // "C:\help\".
                        index = helpfile.LastIndexOf("\\");
                    }

                    helpfile = helpfile.Substring(0, index + 1);
                }
            }
            //help file path is not correct - admin has to input it correctly
            catch (ServerLogicException ex)
            {
                // The server's own message is shown, and no help is opened.
                System.Windows.Forms.MessageBox.Show(ex.Message, "SuiteMan Help", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            //catch case where no help file and "unknown"
            if (helpfile == null || String.Equals(helpfile, "unknown"))
            {
                // A missing path and the literal "unknown" are both treated as not configured.
                MessageBox.Show("The help file path is not valid. Please contact your admin to set it up correctly.",
                    "SuiteMan Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The help provider keeps the same path that ShowHelp opens.
            this.helpSuiteMan.HelpNamespace = helpfile;
            System.Windows.Forms.Help.ShowHelp(this, helpfile);
        }

        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            using (TraceUtil.TraceMethod(e))
            {
                try
                {
                    SessionState sessionState = SessionState.GetInstance();

                    // The server refresh runs only when the session is flagged as changed, and it
                    // asks for every cache type. Errors are only traced and e.Cancel is never set,
                    // so closing is never blocked.
                    if (sessionState.SessionDataChanged == true)
                    {
                        ServerLogicExecutor exec = new ServerLogicExecutor();
                        exec.ServerSideObject = "com.bsi.servlets.AdminServlet";
                        exec.ServerCommand = "refreshcachecommand";
                        exec.AddServerParam("refresh_type", "ALL");
                        exec.Execute();
                    }
                }
                catch (Exception ex)
                {
                    TraceUtil.TraceException(ex, true);
                }
            }
        }
    }
}
