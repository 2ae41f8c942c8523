// Stand-in for DevExpress.Utils.ToolTipType (DevExpress is not served): the kind of tool tip a controller shows.
namespace DevExpress.Utils
{
    public enum ToolTipType
    {
        Default,
        SuperTip
    }
}
