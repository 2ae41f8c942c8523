// Stand-in for DevExpress.XtraTab.TabPageChangedEventArgs (DevExpress is not served): the newly selected tab page and the one selected before.
using System;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage Page { get; }

        public XtraTabPage PrevPage { get; }
    }
}
