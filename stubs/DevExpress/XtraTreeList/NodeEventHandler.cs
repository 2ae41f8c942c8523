// Stand-in for DevExpress.XtraTreeList.NodeEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
