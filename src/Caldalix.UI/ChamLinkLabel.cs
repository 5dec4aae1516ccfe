namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The suite's link label.
    /// </summary>
    public class ChamLinkLabel : LinkLabel
    {
    }
}
