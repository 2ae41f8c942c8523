// Stand-in for DevExpress.Utils.ToolTipTitleItem (DevExpress is not served): the title line of a SuperToolTip.
namespace DevExpress.Utils
{
    public class ToolTipTitleItem : ToolTipItem
    {
    }
}
