// Stand-in for DevExpress.Utils.ContextItemClickEventArgs (DevExpress is not served): the context button clicked and the item it was on.
using System;

namespace DevExpress.Utils
{
    public class ContextItemClickEventArgs : EventArgs
    {
        public ContextItemClickEventArgs(ContextItem item, object dataItem)
        {
            Item = item;
            DataItem = dataItem;
        }

        public ContextItem Item { get; }

        public object DataItem { get; }
    }
}
