// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewItemEventArgs (DevExpress is not served): the backstage item that was pressed or selected.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item)
        {
            Item = item;
        }

        public BackstageViewItemBase Item { get; }
    }
}
