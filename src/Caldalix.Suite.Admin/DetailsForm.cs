namespace Caldalix.Suite.Admin
{
    using System.Windows.Forms;

    /// <summary>
    /// A window of tabs, one for each control added.
    /// </summary>
    public class DetailsForm : Form
    {
        private TabControl tabControl;

        public DetailsForm()
        {
            this.tabControl = new TabControl();
            this.tabControl.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.tabControl);
        }

        /// <summary>
        /// Adds a tab, captioned with the control's Text, that the control fills.
        /// </summary>
        public void AddTab(Control control)
        {
            TabPage page = new TabPage(control.Text);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            this.tabControl.TabPages.Add(page);
        }
    }
}
