// Stand-in for DevExpress.Utils.ToolTipAnchor (DevExpress is not served): where a tool tip is anchored.
namespace DevExpress.Utils
{
    public enum ToolTipAnchor
    {
        Default
    }
}
