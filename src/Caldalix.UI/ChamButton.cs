namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The suite's button.
    /// </summary>
    public class ChamButton : Button
    {
    }
}
