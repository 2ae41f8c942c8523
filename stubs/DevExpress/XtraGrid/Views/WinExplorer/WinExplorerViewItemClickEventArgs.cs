// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventArgs (DevExpress is not served): the clicked item and the mouse state.
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewItemClickEventArgs : EventArgs
    {
        public WinExplorerViewItemClickEventArgs(WinExplorerItemViewInfo itemInfo, MouseEventArgs mouseInfo)
        {
            ItemInfo = itemInfo;
            MouseInfo = mouseInfo;
        }

        public WinExplorerItemViewInfo ItemInfo { get; private set; }

        public MouseEventArgs MouseInfo { get; private set; }
    }
}
