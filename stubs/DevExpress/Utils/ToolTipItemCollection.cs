// Stand-in for DevExpress.Utils.ToolTipItemCollection (DevExpress is not served): the lines of a SuperToolTip.
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
        public ToolTipItem Add(string text)
        {
            var item = new ToolTipItem { Text = text };
            Add(item);
            return item;
        }

        public void AddRange(BaseToolTipItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }
}
