// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
