// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawGroupItemEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public delegate void WinExplorerViewCustomDrawGroupItemEventHandler(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e);
}
