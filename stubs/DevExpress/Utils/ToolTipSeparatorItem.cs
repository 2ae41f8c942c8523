// Stand-in for DevExpress.Utils.ToolTipSeparatorItem (DevExpress is not served): a separator line of a SuperToolTip.
namespace DevExpress.Utils
{
    public class ToolTipSeparatorItem : BaseToolTipItem
    {
        internal override string PlainText { get { return string.Empty; } }
    }
}
