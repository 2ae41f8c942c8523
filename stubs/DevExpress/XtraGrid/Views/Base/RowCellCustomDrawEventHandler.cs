// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
