// Stand-in for DevExpress.Utils.ToolTipItem (DevExpress is not served): a text/image line of a SuperToolTip.
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; } = string.Empty;

        public Image Image { get; set; }

        public int LeftIndent { get; set; }

        internal override string PlainText { get { return Text; } }
    }
}
