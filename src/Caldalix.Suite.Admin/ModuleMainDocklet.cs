namespace Caldalix.Suite.Admin
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The main view of an open admin module.
    /// </summary>
    public class ModuleMainDocklet : UserControl
    {
        /// <summary>
        /// Raised once the docklet has been taken out of the module panel.
        /// </summary>
        public event EventHandler ModuleClosed;

        public IAdminModule AdminModule { get; set; }

        public void PerformModuleClosed(EventArgs e)
        {
            if (this.ModuleClosed != null)
            {
                this.ModuleClosed(this, e);
            }
        }
    }
}
