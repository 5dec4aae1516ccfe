// Stand-in for one of the suite's admin modules.
namespace Caldalix.Suite.Admin.Samples
{
    using System.Drawing;

    /// <summary>
    /// Shows who is signed in.
    /// </summary>
    public class SessionModule : BaseAdminModule
    {
        public SessionModule()
        {
            this.Caption = "Session";
            this.Category = "System";
            this.DisplayOrder = 10;
            this.Icon = SystemIcons.Information.ToBitmap();
        }

        protected override ModuleMainDocklet CreateMainDocklet()
        {
            return new SessionDocklet();
        }
    }
}
