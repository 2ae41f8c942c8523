// Stand-in for DevExpress.XtraTreeList.CustomRowFilterEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomRowFilterEventHandler(object sender, CustomRowFilterEventArgs e);
}
