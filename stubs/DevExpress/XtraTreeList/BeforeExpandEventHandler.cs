// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventHandler (DevExpress is not served).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
