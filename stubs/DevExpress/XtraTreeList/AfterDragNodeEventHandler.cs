// Stand-in for DevExpress.XtraTreeList.AfterDragNodeEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);
}
