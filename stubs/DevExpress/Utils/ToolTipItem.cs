// Stand-in for DevExpress.Utils.ToolTipItem (DevExpress is not served): a text/image line of a SuperToolTip.
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipItem : BaseToolTipItem
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public string Text { get; set; } = string.Empty;

        public Image Image { get; set; }

        public int LeftIndent { get; set; }

        public AppearanceObject Appearance { get { return appearance; } }

        internal override string PlainText { get { return Text; } }
    }
}
