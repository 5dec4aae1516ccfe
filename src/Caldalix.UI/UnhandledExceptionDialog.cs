/*
 * A fixed-size dialog, centred on screen, showing an error message and a support line built from
 * the organization and phone number. Its OK button, also pressed by Enter, closes it with
 * DialogResult.OK. Call SetErrorMessage before showing it.
 */
namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// Tells the user of an error that the program did not expect, and whom to call about it.
    /// </summary>
    public class UnhandledExceptionDialog : Form
    {
        private Label messageLabel;
        private Label supportLabel;
        private ChamButton okButton;

        public UnhandledExceptionDialog()
        {
            this.InitializeComponent();
        }

        public void SetErrorMessage(string message, string organization, string supportPhone)
        {
            this.messageLabel.Text = message;
            this.supportLabel.Text = "If the problem persists, please contact " + organization + " at " + supportPhone + ".";
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.supportLabel = new Label();
            this.okButton = new ChamButton();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(376, 80);
            // 
            // supportLabel
            // 
            this.supportLabel.Location = new System.Drawing.Point(12, 96);
            this.supportLabel.Name = "supportLabel";
            this.supportLabel.Size = new System.Drawing.Size(376, 36);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(313, 136);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            // 
            // UnhandledExceptionDialog
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(400, 170);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.supportLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnhandledExceptionDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Unexpected Error";
            this.ResumeLayout(false);
        }
    }
}
