// Stand-in for DevExpress.Utils.Menu.DXPopupMenu (DevExpress is not served): a popup menu, shown as a Windows Forms ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the menu at a point of a control; choosing an item raises its Click.</summary>
        internal void ShowPopup(Control control, Point location)
        {
            var strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += (s, e) => control.BeginInvoke(new MethodInvoker(strip.Dispose));
            strip.Show(control, location);
        }

        private static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var menuItem = new ToolStripMenuItem(item.Caption, item.Image) { Enabled = item.Enabled };
                if (item is DXMenuCheckItem check) menuItem.Checked = check.Checked;
                if (item is DXSubMenuItem sub) Fill(menuItem.DropDownItems, sub.Items);
                else menuItem.Click += (s, e) => item.RaiseClick();
                target.Add(menuItem);
            }
        }
    }
}
