// Stand-in for one of the suite's admin modules.
namespace Caldalix.Suite.Admin.Samples
{
    using System.Windows.Forms;

    using Caldalix.Suite.Authentication;

    /// <summary>
    /// The signed-in login name and full name.
    /// </summary>
    public class SessionDocklet : ModuleMainDocklet
    {
        public SessionDocklet()
        {
            AppCredentials credentials = SessionState.GetInstance().AppCredentials;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Name = "sessionLabel";
            label.Text = "Login name: " + credentials.LoginName + "\nFull name: " + credentials.UserFullName;
            this.Controls.Add(label);
        }
    }
}
