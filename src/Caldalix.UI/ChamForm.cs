namespace Caldalix.UI
{
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    /// <summary>
    /// Base form of the suite: a back panel that fills the form and holds its content, and a
    /// service container through which the form's controls find each other's services.
    /// </summary>
    public class ChamForm : Form
    {
        private ChamPanel backPanel;
        private ServiceContainer serviceContainer = new ServiceContainer();

        public ChamForm()
        {
            this.backPanel = new ChamPanel();
            this.backPanel.Dock = DockStyle.Fill;
            this.backPanel.Name = "BackPanel";
            this.Controls.Add(this.backPanel);
            this.KeyPreview = true;
        }

        /// <summary>
        /// The panel that holds the form's content.
        /// </summary>
        public ChamPanel BackPanel
        {
            get { return this.backPanel; }
        }

        /// <summary>
        /// Services registered by the form, such as the status service.
        /// </summary>
        public ServiceContainer ServiceContainer
        {
            get { return this.serviceContainer; }
        }

        /// <summary>
        /// F1 raises HelpRequested, as Windows does; Mono does not turn the key into a help request.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
            }
            base.OnKeyDown(e);
        }
    }
}
