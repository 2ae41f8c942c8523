// Stand-in for DevExpress.Utils.Drawing.ImageLayoutMode (DevExpress is not served): how an image fits its bounds.
namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode
    {
        Default,
        Stretch,
        ZoomInside
    }
}
