// Stand-in for DevExpress.XtraBars.PopupMenu (DevExpress is not served): a context menu of bar item links, shown as a ContextMenuStrip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, PopupControl, IBarLinksHost, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(this);
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>Designer initialisation: the menu builds its strip only when shown, so nothing waits for it.</summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Raised when the shown menu closes.</summary>
        public event EventHandler CloseUp;

        public BarItemLinkCollection ItemLinks { get; }

        public LinksInfo LinksPersistInfo { get; }

        public BarManager Manager { get; set; }

        /// <summary>The ribbon whose items the menu shows.</summary>
        public RibbonControl Ribbon { get; set; }

        public string Name { get; set; }

        /// <summary>Shows the menu at a point given in screen coordinates.</summary>
        public void ShowPopup(Point point)
        {
            HidePopup();
            menu?.Dispose();
            menu = new ContextMenuStrip();
            BarLinkViews.Fill(menu.Items, ItemLinks, BarItemViewKind.Menu);
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            if (Manager != null && Manager.PopupMenuAlignment == PopupMenuAlignment.Left)
                menu.Show(point, ToolStripDropDownDirection.BelowLeft);
            else
                menu.Show(point);
        }

        public void HidePopup()
        {
            if (menu != null && menu.Visible)
                menu.Close();
        }

        void IBarLinksHost.LinksChanged()
        {
            if (menu != null && menu.Visible)
                BarLinkViews.Fill(menu.Items, ItemLinks, BarItemViewKind.Menu);
        }

        RibbonControl IBarLinksHost.LinksRibbon { get { return Ribbon; } }

        BarManager IBarLinksHost.LinksManager { get { return Manager; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
