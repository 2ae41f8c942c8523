// Stand-in for DevExpress.Utils.BaseToolTipItem (DevExpress is not served): one line of a SuperToolTip.
namespace DevExpress.Utils
{
    public abstract class BaseToolTipItem
    {
        /// <summary>The plain text this item contributes to a tool tip.</summary>
        internal abstract string PlainText { get; }
    }
}
