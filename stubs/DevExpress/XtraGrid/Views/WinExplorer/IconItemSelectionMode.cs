// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.IconItemSelectionMode (DevExpress is not served): how a click selects an item.
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public enum IconItemSelectionMode
    {
        Default,
        Press,
        Click
    }
}
