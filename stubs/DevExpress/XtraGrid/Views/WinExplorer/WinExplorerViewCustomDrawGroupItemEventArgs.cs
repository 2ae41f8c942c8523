// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawGroupItemEventArgs (DevExpress is not served): a group header about to be shown; a handler may change its text.
using System;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewCustomDrawGroupItemEventArgs : EventArgs
    {
        public WinExplorerViewCustomDrawGroupItemEventArgs(WinExplorerItemViewInfo itemInfo, string displayText)
        {
            ItemInfo = itemInfo;
            DisplayText = displayText;
        }

        public WinExplorerItemViewInfo ItemInfo { get; private set; }

        public string DisplayText { get; set; }

        public bool Handled { get; set; }
    }
}
