// Stand-in for DevExpress.XtraBars.Ribbon.GalleryItemGroup (DevExpress is not served): a group of ribbon gallery entries (the tree sets nothing on it).
namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItemGroup
    {
    }
}
