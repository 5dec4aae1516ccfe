namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The suite's Panel.
    /// </summary>
    public class ChamPanel : Panel
    {
    }
}
