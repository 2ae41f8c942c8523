// Stand-in for DevExpress.XtraBars.ItemClickEventArgs (DevExpress is not served): the clicked bar item and the link it was clicked through.
using System;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; }

        internal BarItemLink Link { get; }
    }
}
