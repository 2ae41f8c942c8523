// Stand-in for DevExpress.XtraTreeList.FilterNodeEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
}
