// Stand-in for DevExpress.XtraEditors.Controls.PictureSizeMode (DevExpress is not served): how a picture editor fits its image.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze
    }
}
