// Stand-in for DevExpress.Utils.SuperToolTip (DevExpress is not served): a multi-line tool tip, shown as plain tool-tip text.
using System.Linq;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        private readonly ToolTipItemCollection items = new ToolTipItemCollection();

        public ToolTipItemCollection Items { get { return items; } }

        /// <summary>The tool tip's lines joined into one text.</summary>
        internal string PlainText
        {
            get { return string.Join("\n", items.Select(i => i.PlainText).Where(t => !string.IsNullOrEmpty(t))); }
        }
    }
}
