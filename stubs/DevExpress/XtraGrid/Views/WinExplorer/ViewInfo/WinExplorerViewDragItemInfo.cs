// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewDragItemInfo (DevExpress is not served): the item under a drag and the drop position.
namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public class WinExplorerViewDragItemInfo
    {
        public WinExplorerViewDragItemInfo(WinExplorerItemViewInfo hoveredItemInfo, WinExplorerViewDragPosition dragPosition)
        {
            HoveredItemInfo = hoveredItemInfo;
            DragPosition = dragPosition;
        }

        public WinExplorerItemViewInfo HoveredItemInfo { get; private set; }

        public WinExplorerViewDragPosition DragPosition { get; private set; }
    }
}
