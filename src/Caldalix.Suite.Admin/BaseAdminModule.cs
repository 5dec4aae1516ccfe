namespace Caldalix.Suite.Admin
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the admin modules: the front page lists it by Category and DisplayOrder, and
    /// launching it shows the docklet that CreateMainDocklet gives.
    /// </summary>
    public abstract class BaseAdminModule : IAdminModule, ISMToolBarObject
    {
        public string Caption { get; protected set; }

        public string Category { get; protected set; }

        public int DisplayOrder { get; protected set; }

        public Image Icon { get; protected set; }

        public virtual bool IsAvailable
        {
            get { return true; }
        }

        public virtual bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// Docks the module's docklet into dockSite; false when the module gives none.
        /// </summary>
        public bool Launch(Control dockSite)
        {
            ModuleMainDocklet docklet = this.CreateMainDocklet();
            if (docklet == null)
            {
                return false;
            }
            docklet.AdminModule = this;
            docklet.Dock = DockStyle.Fill;
            dockSite.Controls.Add(docklet);
            docklet.BringToFront();
            return true;
        }

        /// <summary>
        /// The docklet that shows the module, or null when it has none.
        /// </summary>
        protected virtual ModuleMainDocklet CreateMainDocklet()
        {
            return null;
        }
    }
}
