// Stand-in for DevExpress.XtraTreeList.FocusedNodeChangedEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
