// Stand-in for DevExpress.Utils.HyperlinkClickEventHandler (DevExpress is not served).
namespace DevExpress.Utils
{
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
