// Stand-in for one of the suite's admin modules.
namespace Caldalix.Suite.Admin.Samples
{
    using System.Drawing;

    /// <summary>
    /// A module that is not available to this session, so the front page leaves it out.
    /// </summary>
    public class UnavailableModule : BaseAdminModule
    {
        public UnavailableModule()
        {
            this.Caption = "Unavailable";
            this.Category = "System";
            this.DisplayOrder = 5;
            this.Icon = SystemIcons.Warning.ToBitmap();
        }

        public override bool IsAvailable
        {
            get { return false; }
        }
    }
}
