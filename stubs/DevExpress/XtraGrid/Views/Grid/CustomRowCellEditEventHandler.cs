// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}
