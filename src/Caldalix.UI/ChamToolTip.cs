namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The suite's tool tip.
    /// </summary>
    public class ChamToolTip : ToolTip
    {
    }
}
