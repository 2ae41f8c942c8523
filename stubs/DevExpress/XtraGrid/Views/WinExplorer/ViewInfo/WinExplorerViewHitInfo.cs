// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitInfo (DevExpress is not served): what of a WinExplorerView lies under a point.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerViewHitInfo
    {
        public WinExplorerViewHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public WinExplorerViewHitTest HitTest { get; internal set; }

        public int RowHandle { get; internal set; }

        public WinExplorerItemViewInfo ItemInfo { get; internal set; }

        public Point HitPoint { get; internal set; }

        public bool InItem { get { return ItemInfo != null; } }
    }
}
