// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}
