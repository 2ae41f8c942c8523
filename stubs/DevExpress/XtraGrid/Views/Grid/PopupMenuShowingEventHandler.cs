// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
