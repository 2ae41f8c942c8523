// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewDragEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public delegate void WinExplorerViewDragEventHandler(object sender, WinExplorerViewDragEventArgs e);
}
