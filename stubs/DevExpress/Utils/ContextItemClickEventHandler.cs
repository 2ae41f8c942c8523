// Stand-in for DevExpress.Utils.ContextItemClickEventHandler (DevExpress is not served).
namespace DevExpress.Utils
{
    public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);
}
