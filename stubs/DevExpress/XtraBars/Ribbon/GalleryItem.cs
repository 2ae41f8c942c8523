// Stand-in for DevExpress.XtraBars.Ribbon.GalleryItem (DevExpress is not served): an entry of a ribbon gallery (the tree sets nothing on it).
namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
    }
}
