// Stand-in for DevExpress.Utils.Drawing.ItemVerticalAlignment (DevExpress is not served): vertical alignment of an item element.
namespace DevExpress.Utils.Drawing
{
    public enum ItemVerticalAlignment
    {
        Default,
        Center
    }
}
