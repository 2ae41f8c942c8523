// Stand-in for DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public delegate void WinExplorerViewItemClickEventHandler(object sender, WinExplorerViewItemClickEventArgs e);
}
