// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewDragPosition (DevExpress is not served): where dragged items drop relative to the hovered item.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum WinExplorerViewDragPosition
    {
        None,
        Before,
        After
    }
}
