// Stand-in for DevExpress.Utils.Drawing.ItemLocation (DevExpress is not served): where an item element sits.
namespace DevExpress.Utils.Drawing
{
    public enum ItemLocation
    {
        Default,
        Left
    }
}
