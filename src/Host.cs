namespace Caldalix.Host.SuiteManager
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    using Caldalix.Suite;
    using Caldalix.Suite.Authentication;
    using Caldalix.Suite.Net;
    using Caldalix.Suite.Admin;
    using Caldalix.Suite.Data;
    using Caldalix.UI;

    /// <summary>
    /// Entry point and UI host. The main form is built only from the AuthenticationSucceeded
    /// handler, so it exists only after a successful sign-in.
    /// </summary>
    public class Host : IUIHost
    {
        private MainForm formHost;
        private HostManager hostMan;

        private string appCaption;

        /// <summary>
        /// Static because Main and the ApplicationExit handler are static. Once it is set, Main
        /// skips Application.Run.
        /// </summary>
        private static bool applicationExiting = false;
        /// <summary>
        /// Static so the static ThreadException handler can reach it. It stays null until a Host is
        /// constructed, and the handler checks for that.
        /// </summary>
        private static ExceptionUtil exUtil;

        public Host()
        {
            hostMan = new HostManager();
            exUtil = new ExceptionUtil();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Making this form the context's MainForm means closing it ends the message loop that Main
        /// starts.
        /// </summary>
        public void StartApp(ApplicationContext applicationContext)
        {
            formHost = new MainForm();
            formHost.Text = appCaption;
            applicationContext.MainForm = formHost;
            formHost.Show();
        }

        [STAThread]
        static void Main()
        {
            ApplicationContext appContext = null;
            try
            {
                // Must run before any window is created, so it comes ahead of the splash form. It
                // routes UI-thread exceptions to Application_ThreadException.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Trace.AutoFlush = true;
                // Set up and show the splash form. The OnShown method begins the timer that fades the
                // splash form in.
                SplashForm splashForm = new SplashForm();
                splashForm.Show();
                TraceUtil.TraceMessage("Command line arguments: " + Environment.CommandLine);
                // Hook up some exception handling events
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                // Create the host, this is created outside the authenticator because it is referenced
                // in the AuthenticationSucceeded handler
                Host host = new Host();
                host.appCaption = "Suite Manager";
                // Instantiate the security manager
                Authenticator manager = new Authenticator(new AppCredentialsFactory(typeof(SuiteManagerCredentials)));
                manager.ApplicationName = "SuiteMan";
                manager.ApplicationCaption = host.appCaption;
                manager.PreferenceServer = new PreferenceServer();
                manager.SystemSettingServer = new SystemSettingServer();
                // Created before Authenticate because the success handler captures it to attach
                // the main form.
                appContext = new ApplicationContext();
                manager.AuthenticationSucceeded += delegate(object sender, EventArgs e)
                {
                    // Initialize the host.
                    host.Initialize();
                    // Start the app.
                    host.StartApp(appContext);
                };
                // Prompt the user to login
                manager.Authenticate(splashForm);
                // At this point we may have exited because the user cancelled the login dialog,
                // check the session state and if this is the case, we exit the app
                if (SessionState.GetInstance().AppCredentials == null)
                {
                    // Exit raises ApplicationExit, whose handler sets applicationExiting, so the
                    // check at the end of Main skips Application.Run.
                    Application.Exit();
                }
            }
            catch (Exception e)
            {
                if (isTrueTypeFontError(e.Message))
                {
                    showTrueTypeFontErrorAndExit();
                }
                else
                {
                    MessageBox.Show("An error has occured that will require that the application close: " + e.Message);
                }
                TraceUtil.TraceMessage(e.Message);
                Application.Exit();
            }
            // appContext is still null only if startup threw before it was created.
            if (!applicationExiting && appContext != null)
                Application.Run(appContext);
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            TraceUtil.TraceMessage("Application exiting");
            applicationExiting = true;
        }



        /// <summary>
        /// A font problem is recognised only by the case-sensitive text "TrueType" in the message.
        /// A null message gives false.
        /// </summary>
        private static bool isTrueTypeFontError(string exceptionMessage)
        {
            bool retVal = false;

            if (exceptionMessage != null && exceptionMessage.Contains("TrueType"))
            {
                retVal = true;
            }

            return retVal;
        }

        private static void showTrueTypeFontErrorAndExit()
        {
            MessageBox.Show("Your display properties may be affecting your ability to login. On the Appearance tab of " +
                "the Display Properties dialog box for the machine on which you want to run Suite Manager, click the " +
                "Advanced button. On the Advanced Appearance dialog box, make sure only True Type fonts are selected " +
                "for items such as the Active Title Bar and Inactive Title Bar. ");
            Application.Exit();
        }

        /// <summary>
        /// Tracing comes first, so every exception is logged even when it is later suppressed or
        /// ends in the font-error exit.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Log the exception, don't let it bubble to the user, this will cause a crash
            TraceUtil.TraceException(e.Exception, false);

            // Check if we should suppress this exception
            if (exUtil != null && exUtil.ShouldSuppress(e.Exception.StackTrace))
                return;

            // check for true type error and display and exit if appropriate.
            if (isTrueTypeFontError(e.Exception.Message))
            {
                showTrueTypeFontErrorAndExit();
                return;
            }

            // Check if we should process the exception message
            if (exUtil != null)
            {
                // A second suppression check, this time on the message, so either the stack trace
                // or the message can hide the dialog.
                if (!exUtil.ShouldSuppress(e.Exception.Message))
                {
                    UnhandledExceptionDialog dialog = new UnhandledExceptionDialog();

                    dialog.SetErrorMessage(e.Exception.Message, GlobalData.Organization, GlobalData.SupportPhone);
                    dialog.ShowDialog();
                }
            }
            else
            {
                UnhandledExceptionDialog dialog = new UnhandledExceptionDialog();

                dialog.SetErrorMessage(e.Exception.Message, GlobalData.Organization, GlobalData.SupportPhone);
                dialog.ShowDialog();
            }

            // Runs after the modal dialog closes. The stack-trace suppression and font-error paths
            // return before reaching it.
            TraceUtil.TraceMessage(e.Exception.Message);
        }
    }
}
