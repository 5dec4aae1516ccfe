namespace Caldalix.UI
{
    using System;

    /// <summary>
    /// Tells which ribbon entry was clicked.
    /// </summary>
    public class ChamRibbonEventArgs : EventArgs
    {
        public ChamRibbonEventArgs(ChamRibbonItem ribbonItem)
        {
            this.RibbonItem = ribbonItem;
        }

        public ChamRibbonItem RibbonItem { get; private set; }
    }
}
