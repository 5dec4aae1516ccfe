// Stand-in for one of the suite's admin modules.
namespace Caldalix.Suite.Admin.Samples
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A text box and a Save button; saving marks the session's data as changed.
    /// </summary>
    public class NotesDocklet : ModuleMainDocklet
    {
        private TextBox notesTextBox;
        private Button saveButton;
        private string savedText = "";

        public NotesDocklet()
        {
            this.notesTextBox = new TextBox();
            this.notesTextBox.Dock = DockStyle.Fill;
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.saveButton = new Button();
            this.saveButton.Dock = DockStyle.Bottom;
            this.saveButton.Name = "saveButton";
            this.saveButton.Text = "Save";
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            this.Controls.Add(this.notesTextBox);
            this.Controls.Add(this.saveButton);
        }

        public bool HasUnsavedText
        {
            get { return this.notesTextBox.Text != this.savedText; }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            this.savedText = this.notesTextBox.Text;
            SessionState.GetInstance().SessionDataChanged = true;
        }
    }
}
