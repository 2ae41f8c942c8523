// Stand-in for DevExpress.XtraEditors.TileItemImageScaleMode (DevExpress is not served): how an image is scaled in a tile or template element.
namespace DevExpress.XtraEditors
{
    public enum TileItemImageScaleMode
    {
        Default,
        Squeeze,
        Stretch,
        ZoomInside
    }
}
