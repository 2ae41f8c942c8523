// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle (DevExpress is not served): the item layout of a WinExplorerView.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewStyle
    {
        Default,
        ExtraLarge,
        Large,
        Medium,
        Small,
        Tiles,
        List,
        Content
    }
}
