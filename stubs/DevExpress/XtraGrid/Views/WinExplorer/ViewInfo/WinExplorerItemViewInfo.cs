// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerItemViewInfo (DevExpress is not served): an item of a WinExplorerView and its row.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerItemViewInfo
    {
        public WinExplorerItemViewInfo(int rowHandle, object rowKey, Rectangle bounds)
        {
            Row = new WinExplorerRowInfo(rowHandle, rowKey);
            Bounds = bounds;
        }

        public WinExplorerRowInfo Row { get; private set; }

        public Rectangle Bounds { get; private set; }
    }
}
