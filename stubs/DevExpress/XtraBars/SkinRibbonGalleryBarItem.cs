// Stand-in for DevExpress.XtraBars.SkinRibbonGalleryBarItem (DevExpress is not served): the skin gallery item (the stand-in has no skins to list, so it is a plain item).
namespace DevExpress.XtraBars
{
    public class SkinRibbonGalleryBarItem : RibbonGalleryBarItem
    {
    }
}
