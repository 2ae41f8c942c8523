// Stand-in for DevExpress.XtraBars.Ribbon.RibbonStatusBar (DevExpress is not served): a status bar of bar item links at the bottom of a ribbon form, as a StatusStrip.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : StatusStrip, IBarLinksHost
    {
        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            SizingGrip = false;
        }

        public BarItemLinkCollection ItemLinks { get; }

        public RibbonControl Ribbon { get; set; }

        void IBarLinksHost.LinksChanged()
        {
            if (UiThread.Defer(this, () => ((IBarLinksHost)this).LinksChanged())) return;
            BarLinkViews.Fill(Items, ItemLinks, BarItemViewKind.Status);
        }

        RibbonControl IBarLinksHost.LinksRibbon { get { return Ribbon; } }

        BarManager IBarLinksHost.LinksManager { get { return null; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                BarLinkViews.Clear(Items);
            base.Dispose(disposing);
        }
    }
}
