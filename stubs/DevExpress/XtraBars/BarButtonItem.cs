// Stand-in for DevExpress.XtraBars.BarButtonItem (DevExpress is not served): a bar/ribbon button raising ItemClick (see BarBaseButtonItem for check and drop-down styles).
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarBaseButtonItem
    {
    }
}
