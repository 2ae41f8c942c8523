// Stand-in for DevExpress.Utils.ToolTipIconType (DevExpress is not served): the icon of a tool tip.
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Information
    }
}
