// Stand-in for DevExpress.Utils.Drawing.ItemHorizontalAlignment (DevExpress is not served): horizontal alignment of an item element.
namespace DevExpress.Utils.Drawing
{
    public enum ItemHorizontalAlignment
    {
        Default,
        Center
    }
}
