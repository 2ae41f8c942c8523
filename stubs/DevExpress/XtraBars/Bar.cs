// Stand-in for DevExpress.XtraBars.Bar (DevExpress is not served): a toolbar (or the status bar) of a bar manager, shown as a ToolStrip in the matching bar dock control.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class Bar : Component, IBarLinksHost
    {
        private BarManager manager;
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private ToolStrip strip;
        private string text;

        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public string BarName { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (strip != null) strip.Text = value;
            }
        }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set
            {
                if (dockStyle == value) return;
                dockStyle = value;
                manager?.LayoutBars();
            }
        }

        public BarCanDockStyle CanDockStyle { get; set; }

        /// <summary>
        /// DockCol is stored but never read for layout in this stub, so each bar gets a full row of
        /// its own, ordered by DockRow. DevExpress can place several bars side by side in one row
        /// by DockCol.
        /// </summary>
        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarOptions OptionsBar { get; } = new BarOptions();

        internal BarItemLinkCollection ItemLinks { get; }

        internal LinksInfo LinksPersistInfo { get; }

        internal BarManager Manager
        {
            get { return manager; }
            set
            {
                if (manager == value) return;
                manager = value;
                value?.LayoutBars();
            }
        }

        /// <summary>The tool strip showing this bar; a status strip when the bar is its manager's status bar.</summary>
        internal ToolStrip Strip
        {
            get
            {
                bool status = manager != null && manager.StatusBar == this;
                if (strip == null || (strip is StatusStrip) != status)
                {
                    strip?.Dispose();
                    strip = status ? new StatusStrip { SizingGrip = false } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    strip.Text = text;
                    strip.Dock = System.Windows.Forms.DockStyle.Top;
                    BarLinkViews.Fill(strip.Items, ItemLinks, status ? BarItemViewKind.Status : BarItemViewKind.Toolbar);
                }
                return strip;
            }
        }

        void IBarLinksHost.LinksChanged()
        {
            if (UiThread.Defer(strip, () => ((IBarLinksHost)this).LinksChanged())) return;
            if (strip != null)
                BarLinkViews.Fill(strip.Items, ItemLinks, strip is StatusStrip ? BarItemViewKind.Status : BarItemViewKind.Toolbar);
        }

        Ribbon.RibbonControl IBarLinksHost.LinksRibbon { get { return null; } }

        BarManager IBarLinksHost.LinksManager { get { return manager; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                strip?.Dispose();
            base.Dispose(disposing);
        }
    }
}
