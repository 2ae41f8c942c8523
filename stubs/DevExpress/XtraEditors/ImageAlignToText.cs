// Stand-in for DevExpress.XtraEditors.ImageAlignToText (DevExpress is not served): where an image sits beside text.
namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText
    {
        None,
        LeftTop,
        LeftCenter,
        RightTop,
        RightCenter
    }
}
