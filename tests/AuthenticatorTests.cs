/*
 * Drives the sign-in flow without a person. SignIn clears the shared session, starts Authenticator
 * and lets a Windows Forms timer fill in and answer the modal sign-in dialog. The fact then checks
 * the messages that bad input gives and what the session holds after a good password. Other test
 * classes call SignIn too, and they all share the SessionState singleton, so parallel runs are
 * turned off for the whole assembly.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Caldalix.Host.SuiteManager.Tests
{
    using System.Linq;
    using System.Windows.Forms;

    using Caldalix.Suite;
    using Caldalix.Suite.Authentication;
    using Caldalix.Suite.Data;
    using Xunit;

    public class AuthenticatorTests
    {
        /// <summary>
        /// Signs in as Main does, typing the login name and password into the sign-in dialog and
        /// pressing OK. Returns null when the dialog closed, else its message, after pressing Cancel.
        /// </summary>
        internal static string SignIn(string loginName, string password)
        {
            // Clearing the credentials first means a sign-in from an earlier test cannot make a
            // failed attempt look successful.
            SessionState.GetInstance().AppCredentials = null;
            Authenticator manager = new Authenticator(new AppCredentialsFactory(typeof(SuiteManagerCredentials)));
            manager.ApplicationName = "SuiteMan";
            manager.ApplicationCaption = "Suite Manager";
            manager.PreferenceServer = new PreferenceServer();
            manager.SystemSettingServer = new SystemSettingServer();
            string message = null;
            bool typed = false;
            // A Windows Forms timer ticks on the UI thread's message loop, so its ticks still run
            // while Authenticate is blocked showing the modal dialog.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // The dialog is found by the ApplicationCaption set above, and each tick does
                    // nothing until the dialog is open.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Suite Manager" && f.Modal);
                    if (dialog == null)
                    {
                        return;
                    }
                    // The first tick that finds the dialog open types the login name and password
                    // and presses OK. If a later tick still finds the dialog open, the sign-in was
                    // refused, so that tick keeps the message and presses Cancel. A dialog that
                    // closed after OK leaves message null.
                    if (!typed)
                    {
                        dialog.Controls["loginNameTextBox"].Text = loginName;
                        dialog.Controls["passwordTextBox"].Text = password;
                        typed = true;
                        dialog.AcceptButton.PerformClick();
                    }
                    else
                    {
                        message = dialog.Controls["messageLabel"].Text;
                        dialog.CancelButton.PerformClick();
                    }
                };
                timer.Start();
                SplashForm splashForm = new SplashForm();
                splashForm.Show();
                manager.Authenticate(splashForm);
            }
            return message;
        }

        [Fact]
        public void SignInFillsSessionStateOnlyForAGoodPassword()
        {
            Assert.Equal("Please enter your login name.", SignIn("", "secret"));
            Assert.Equal("Invalid login name or password.", SignIn("jdoe", "wrong"));
            Assert.Null(SessionState.GetInstance().AppCredentials);

            Assert.Null(SignIn("jdoe", "secret"));
            AppCredentials credentials = SessionState.GetInstance().AppCredentials;
            Assert.IsType<SuiteManagerCredentials>(credentials);
            Assert.Equal("jdoe", credentials.LoginName);
            Assert.Equal("Jane Doe", credentials.UserFullName);
            Assert.Equal(2, credentials.UserId);
            Assert.Equal("SUITEDB01", credentials.DatabaseIdentifier);
            Assert.Equal("PostgreSQL", credentials.DatabasePlatform.DisplayText);
        }
    }
}
