// Stand-in for DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler (DevExpress is not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
}
