// Stand-in for DevExpress.Utils.Drawing.TextOrientation (DevExpress is not served): the direction text is drawn in.
namespace DevExpress.Utils.Drawing
{
    public enum TextOrientation
    {
        Default,
        Horizontal
    }
}
