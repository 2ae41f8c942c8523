// Stand-in helper for DevExpress.XtraBars (DevExpress is not served): fills a tool strip with the Windows Forms items showing a list of bar item links.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    internal static class BarLinkViews
    {
        /// <summary>Replaces the items with one view per link, a separator before each link that begins a group.</summary>
        public static void Fill(ToolStripItemCollection items, IEnumerable<BarItemLink> links, BarItemViewKind kind)
        {
            Clear(items);
            foreach (var link in links)
            {
                if (link.Item == null) continue;
                if (link.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateView(link, kind));
            }
        }

        /// <summary>Removes and disposes the items, keeping any popup control container they drop down alive.</summary>
        public static void Clear(ToolStripItemCollection items)
        {
            var old = items.Cast<ToolStripItem>().ToList();
            items.Clear();
            foreach (var item in old)
            {
                if (item is ToolStripControlHost containerHost && containerHost.Control is PopupControlContainer)
                    continue;
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    foreach (var host in dropDown.DropDownItems.OfType<ToolStripControlHost>().Where(h => h.Control is PopupControlContainer).ToList())
                        dropDown.DropDownItems.Remove(host);
                }
                item.Dispose();
            }
        }

        /// <summary>Fills a drop-down item from what a bar button drops down: menu links, or the container control itself.</summary>
        public static void FillDropDown(ToolStripDropDownItem view, PopupControl popup)
        {
            var menu = popup as PopupMenu;
            if (menu != null)
            {
                Fill(view.DropDownItems, menu.ItemLinks, BarItemViewKind.Menu);
                return;
            }
            var container = popup as PopupControlContainer;
            if (container != null)
            {
                if (view.DropDownItems.Count == 1 && view.DropDownItems[0] is ToolStripControlHost host && host.Control == container && container.Parent == view.DropDown)
                    return;
                Clear(view.DropDownItems);
                container.Visible = true;
                // The drop-down would shrink a hosted control to its preferred size: it keeps its own.
                container.MinimumSize = container.Size;
                view.DropDownItems.Add(new ToolStripControlHost(container) { AutoSize = false, Size = container.Size, Margin = Padding.Empty, Padding = Padding.Empty });
            }
        }
    }
}
