// Stand-in for DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
