// Stand-in for DevExpress.XtraBars.RibbonGalleryBarItem (DevExpress is not served): a ribbon gallery item (shown as a plain bar item; the tree fills no gallery).
namespace DevExpress.XtraBars
{
    public class RibbonGalleryBarItem : BarItem
    {
    }
}
