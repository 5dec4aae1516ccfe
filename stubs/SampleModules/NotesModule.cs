// Stand-in for one of the suite's admin modules.
namespace Caldalix.Suite.Admin.Samples
{
    using System.Drawing;

    /// <summary>
    /// A note that the user saves; it cannot be closed while the note holds unsaved text.
    /// </summary>
    public class NotesModule : BaseAdminModule
    {
        private NotesDocklet docklet;

        public NotesModule()
        {
            this.Caption = "Notes";
            this.Category = "Data";
            this.DisplayOrder = 20;
            this.Icon = SystemIcons.Question.ToBitmap();
        }

        public override bool CanClose()
        {
            return this.docklet == null || !this.docklet.HasUnsavedText;
        }

        protected override ModuleMainDocklet CreateMainDocklet()
        {
            this.docklet = new NotesDocklet();
            return this.docklet;
        }
    }
}
