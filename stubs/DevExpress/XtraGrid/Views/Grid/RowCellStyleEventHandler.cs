// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}
