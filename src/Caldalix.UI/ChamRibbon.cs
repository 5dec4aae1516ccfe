namespace Caldalix.UI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// How a Cham control paints its background.
    /// </summary>
    public enum ChamControlBackgroundStyle
    {
        /// <summary>In the colour of a panel.</summary>
        Panel
    }

    /// <summary>
    /// Shows its items, in the order added, as buttons with their icon and text, each run of items
    /// of one group under a caption of the group's name. Clicking an item raises ItemClick.
    /// </summary>
    public class ChamRibbon : FlowLayoutPanel
    {
        private ObservableCollection<ChamRibbonItem> items = new ObservableCollection<ChamRibbonItem>();
        private ChamControlBackgroundStyle backgroundStyle;

        public ChamRibbon()
        {
            this.AutoScroll = true;
            this.items.CollectionChanged += new NotifyCollectionChangedEventHandler(this.items_CollectionChanged);
        }

        public event EventHandler<ChamRibbonEventArgs> ItemClick;

        public ChamControlBackgroundStyle BackgroundStyle
        {
            get { return this.backgroundStyle; }
            set
            {
                this.backgroundStyle = value;
                this.BackColor = SystemColors.Control;
            }
        }

        public Collection<ChamRibbonItem> Items
        {
            get { return this.items; }
        }

        private void items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.SuspendLayout();
            // Disposing a control also takes it out of the ribbon.
            while (this.Controls.Count > 0)
            {
                this.Controls[0].Dispose();
            }
            string groupName = null;
            Control last = null;
            foreach (ChamRibbonItem item in this.items)
            {
                if (last == null || item.GroupName != groupName)
                {
                    if (last != null)
                    {
                        this.SetFlowBreak(last, true);
                    }
                    groupName = item.GroupName;
                    Label caption = new Label();
                    caption.AutoSize = true;
                    caption.Font = new Font(this.Font, FontStyle.Bold);
                    caption.Text = groupName;
                    this.Controls.Add(caption);
                    this.SetFlowBreak(caption, true);
                }
                Button button = new ChamButton();
                button.Image = item.Icon;
                button.Size = new Size(96, 64);
                button.Tag = item;
                button.Text = item.Text;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                button.Click += new EventHandler(this.button_Click);
                this.Controls.Add(button);
                last = button;
            }
            this.ResumeLayout();
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (this.ItemClick != null)
            {
                this.ItemClick(this, new ChamRibbonEventArgs((ChamRibbonItem)((Control)sender).Tag));
            }
        }
    }
}
