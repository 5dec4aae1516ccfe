/*
 * Authenticate shows a modal sign-in dialog built by CreateDialog and reads the outcome from the
 * credentials field. okButton_Click is the only code that sets that field: it posts the entered
 * name and password through ServerLogicExecutor, builds the credentials through the factory, and
 * closes the dialog by setting its DialogResult. The text boxes, message label and dialog are kept
 * as fields because the click handler reads them after CreateDialog has built them.
 */
namespace Caldalix.Suite.Authentication
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Caldalix.Suite.Data;
    using Caldalix.Suite.Net;
    using Caldalix.UI;

    /// <summary>
    /// Signs the user in: a sign-in dialog whose login name and password the server's login
    /// command checks. On success the credentials go into SessionState and
    /// AuthenticationSucceeded is raised.
    /// </summary>
    public class Authenticator
    {
        /// <summary>
        /// Creates the program's own credentials type, so the object stored in SessionState may be
        /// a subclass of AppCredentials.
        /// </summary>
        private AppCredentialsFactory credentialsFactory;
        /// <summary>
        /// Set only on a fully read, successful reply; Authenticate checks it after the dialog
        /// closes to tell a sign-in from a cancel.
        /// </summary>
        private AppCredentials credentials;
        /// <summary>
        /// The dialog now shown; okButton_Click sets its DialogResult to close it.
        /// </summary>
        private Form dialog;
        private TextBox loginNameTextBox;
        private TextBox passwordTextBox;
        private Label messageLabel;

        public Authenticator(AppCredentialsFactory credentialsFactory)
        {
            this.credentialsFactory = credentialsFactory;
        }

        public event EventHandler AuthenticationSucceeded;

        /// <summary>
        /// The name that the server knows the program by.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// The caption of the sign-in dialog.
        /// </summary>
        public string ApplicationCaption { get; set; }

        public PreferenceServer PreferenceServer { get; set; }

        public SystemSettingServer SystemSettingServer { get; set; }

        /// <summary>
        /// Closes the splash and shows the sign-in dialog until the user signs in or cancels;
        /// after a cancel, SessionState holds no credentials.
        /// </summary>
        public void Authenticate(ISplashForm splashForm)
        {
            using (TraceUtil.TraceMethod(splashForm))
            {
                splashForm.Close();
                // Cleared before each showing, so credentials from an earlier call don't count as
                // a sign-in when the user cancels this time.
                this.credentials = null;
                using (this.dialog = this.CreateDialog())
                {
                    // Blocks until DialogResult is set: OK by okButton_Click after a successful
                    // reply, Cancel by the Cancel button or by Escape.
                    this.dialog.ShowDialog();
                }
                if (this.credentials != null)
                {
                    // Stored before the event is raised, so handlers can already read the
                    // signed-in user from SessionState.
                    SessionState.GetInstance().AppCredentials = this.credentials;
                    if (this.AuthenticationSucceeded != null)
                    {
                        this.AuthenticationSucceeded(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // An empty login name is turned away without a server call and the dialog stays open;
            // an empty password is still sent.
            if (this.loginNameTextBox.Text.Length == 0)
            {
                this.messageLabel.Text = "Please enter your login name.";
                return;
            }
            // Only ServerLogicException is caught, which covers a server refusal and a reply that
            // lacks an element; its text shows in red and the dialog stays open for another try.
            // Other exceptions are not caught here.
            try
            {
                ServerLogicExecutor exec = new ServerLogicExecutor();
                exec.ServerSideObject = "com.bsi.servlets.AdminServlet";
                exec.ServerCommand = "login";
                exec.AddServerParam("loginName", this.loginNameTextBox.Text);
                exec.AddServerParam("password", this.passwordTextBox.Text);
                exec.AddServerParam("appName", this.ApplicationName);
                // Execute throws on a reply holding an ERROR element, so reaching the next line
                // means the server accepted the sign-in.
                XmlTraverser reply = exec.Execute();

                // Each GetSimpleStringValue throws if its element is missing, so when any of the
                // four is absent this.credentials stays null.
                AppCredentials signedIn = this.credentialsFactory.Create();
                signedIn.LoginName = this.loginNameTextBox.Text;
                // The USER_ID text is parsed as a whole number, e.g. "42" gives 42.
                signedIn.UserId = int.Parse(reply.GetSimpleStringValue("USER_ID"));
                signedIn.UserFullName = reply.GetSimpleStringValue("USER_FULL_NAME");
                signedIn.DatabaseIdentifier = reply.GetSimpleStringValue("DB_IDENTIFIER");
                signedIn.DatabasePlatform = new DatabasePlatform();
                signedIn.DatabasePlatform.DisplayText = reply.GetSimpleStringValue("DB_PLATFORM");
                // Assigned before DialogResult, so Authenticate finds it once ShowDialog returns.
                this.credentials = signedIn;
                this.dialog.DialogResult = DialogResult.OK;
            }
            catch (ServerLogicException ex)
            {
                this.messageLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// Reassigns the text box and label fields on each call, so the click handler reads the
        /// controls of the dialog now shown.
        /// </summary>
        private Form CreateDialog()
        {
            Form form = new Form();
            Label loginNameLabel = new Label();
            Label passwordLabel = new Label();
            ChamButton okButton = new ChamButton();
            ChamButton cancelButton = new ChamButton();
            this.loginNameTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.messageLabel = new Label();
            // 
            // loginNameLabel
            // 
            loginNameLabel.Location = new Point(12, 15);
            loginNameLabel.Size = new Size(90, 20);
            loginNameLabel.Text = "Login name:";
            // 
            // loginNameTextBox
            // 
            this.loginNameTextBox.Location = new Point(105, 12);
            this.loginNameTextBox.Name = "loginNameTextBox";
            this.loginNameTextBox.Size = new Size(200, 20);
            // 
            // passwordLabel
            // 
            passwordLabel.Location = new Point(12, 45);
            passwordLabel.Size = new Size(90, 20);
            passwordLabel.Text = "Password:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new Point(105, 42);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new Size(200, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // messageLabel
            // 
            this.messageLabel.ForeColor = Color.Firebrick;
            this.messageLabel.Location = new Point(12, 72);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(293, 20);
            // 
            // okButton
            // 
            okButton.Location = new Point(149, 100);
            okButton.Name = "okButton";
            okButton.Text = "OK";
            // The OK button has no DialogResult of its own; the dialog closes only when the
            // handler sets one after success.
            okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(230, 100);
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            // 
            // form
            // 
            form.AcceptButton = okButton;
            // Escape presses Cancel, which closes the dialog with Cancel; Enter runs
            // okButton_Click through AcceptButton.
            form.CancelButton = cancelButton;
            form.ClientSize = new Size(317, 135);
            form.Controls.AddRange(new Control[] { loginNameLabel, this.loginNameTextBox, passwordLabel,
                this.passwordTextBox, this.messageLabel, okButton, cancelButton });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            // Copied at creation, so ApplicationCaption must be set before Authenticate is called.
            form.Text = this.ApplicationCaption;
            return form;
        }
    }
}
