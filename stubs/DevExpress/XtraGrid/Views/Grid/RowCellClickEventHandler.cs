// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
}
