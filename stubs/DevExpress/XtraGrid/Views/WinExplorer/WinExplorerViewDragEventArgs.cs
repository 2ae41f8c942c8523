// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewDragEventArgs (DevExpress is not served): items the user starts to drag.
using System;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewDragEventArgs : EventArgs
    {
        public WinExplorerViewDragEventArgs(int[] items)
        {
            Items = items;
        }

        /// <summary>Handles of the dragged rows.</summary>
        public int[] Items { get; private set; }
    }
}
