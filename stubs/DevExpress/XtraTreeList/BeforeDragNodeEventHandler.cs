// Stand-in for DevExpress.XtraTreeList.BeforeDragNodeEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
}
