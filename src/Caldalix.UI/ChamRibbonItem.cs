namespace Caldalix.UI
{
    using System.Drawing;

    /// <summary>
    /// One entry of a ChamRibbon, shown under the caption of its group.
    /// </summary>
    public class ChamRibbonItem
    {
        public string GroupName { get; set; }

        public Image Icon { get; set; }

        /// <summary>
        /// Any object that the ribbon's user attaches to the entry.
        /// </summary>
        public object Tag { get; set; }

        public string Text { get; set; }
    }
}
