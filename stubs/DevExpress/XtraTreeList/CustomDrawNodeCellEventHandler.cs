// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler (DevExpress is not served): the handler type of the event it names.
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
