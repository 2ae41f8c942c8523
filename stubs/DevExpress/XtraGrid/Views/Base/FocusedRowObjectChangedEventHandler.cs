// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);
}
