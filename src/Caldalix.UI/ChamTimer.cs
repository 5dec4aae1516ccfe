namespace Caldalix.UI
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// The suite's timer, disposed with the container that it is added to.
    /// </summary>
    public class ChamTimer : Timer
    {
        public ChamTimer(IContainer container)
            : base(container)
        {
        }
    }
}
