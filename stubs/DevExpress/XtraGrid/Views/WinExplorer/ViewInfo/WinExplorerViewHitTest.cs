// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.ViewInfo.WinExplorerViewHitTest (DevExpress is not served): the part of a WinExplorerView under a point.
namespace DevExpress.XtraGrid.Views.WinExplorer.ViewInfo
{
    public enum WinExplorerViewHitTest
    {
        None,
        EmptySpace,
        Item,
        ItemImage,
        ItemText,
        ItemDescription,
        RowCell,
        Tile
    }
}
