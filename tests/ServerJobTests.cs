/*
 * Signs in with AuthenticatorTests.SignIn, then checks server commands through
 * ServerLogicExecutor: the help path reply, the refusal after the main window closes, and the
 * trace of the address that InfoSummaryDocklet opens.
 */
namespace Caldalix.Host.SuiteManager.Tests
{
    using System.Diagnostics;
    using System.IO;

    using Caldalix.Suite.Net;
    using Xunit;

    public class ServerJobTests
    {
        private const string AdminServlet = "com.bsi.servlets.AdminServlet";

        [Fact]
        public void HelpPathIsReadFromTheSignedInSession()
        {
            AuthenticatorTests.SignIn("jdoe", "secret");

            XmlTraverser xmlTraverser = ServerLogicExecutor.ExecCommand(AdminServlet, "suitemanhelppath");
            Assert.Equal("docs/help/index.htm", xmlTraverser.GetSimpleStringValue("HELPFILEPATHROOT_SUITEMAN"));
            // The reply holds no USER_ID field, and asking for an absent field throws.
            Assert.Throws<ServerLogicException>(() => xmlTraverser.GetSimpleStringValue("USER_ID"));
        }

        [Fact]
        public void ClosingTheMainWindowLogsOut()
        {
            AuthenticatorTests.SignIn("jdoe", "secret");

            MainForm mainForm = new MainForm();
            mainForm.Show();
            // Closing the main window ends the server session, so the same command is then
            // refused.
            mainForm.Close();
            ServerLogicException refused = Assert.Throws<ServerLogicException>(
                () => ServerLogicExecutor.ExecCommand(AdminServlet, "suitemanhelppath"));
            Assert.Equal("Your session has ended. Please sign in again.", refused.Message);
        }

        [Fact]
        public void InfoSummaryAddressCarriesTheSignedInValues()
        {
            AuthenticatorTests.SignIn("jdoe", "secret");
            // The trace is caught in a StringWriter, and removing the listener in finally keeps it
            // from collecting later tests' trace.
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            try
            {
                new InfoSummaryDocklet().RefreshSummary();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // The values come from the signed-in user, with spaces sent as %20.
            Assert.Contains("NavigateToBSIWebUrl(System.Windows.Forms.WebBrowser, http://localhost:8080/servlet/"
                + "com.bsi.servlets.AdminServlet?cmd=appinfosummary&dbId=SUITEDB01&dbPlatform=PostgreSQL&loginName=jdoe"
                + "&fullName=Jane%20Doe&user_id=2&appName=Suite%20Manager)", trace.ToString());
        }
    }
}
