// Stand-in for DevExpress.XtraTreeList.CheckNodeEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
}
