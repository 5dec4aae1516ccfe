namespace Caldalix.Suite.Admin
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Something that the main window can open in its module panel.
    /// </summary>
    public interface ISMToolBarObject
    {
        string Caption { get; }

        Image Icon { get; }

        /// <summary>
        /// Opens the object inside dockSite; false when there is nothing to show.
        /// </summary>
        bool Launch(Control dockSite);
    }
}
