namespace Caldalix.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// The suite's help provider.
    /// </summary>
    public class ChamHelpProvider : HelpProvider
    {
    }
}
