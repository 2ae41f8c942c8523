// Stand-in for DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs (DevExpress is not served): the newly selected page of a tab pane and the one selected before.
using System;

namespace DevExpress.XtraBars.Navigation
{
    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase oldPage, NavigationPageBase page)
        {
            OldPage = oldPage;
            Page = page;
        }

        public NavigationPageBase OldPage { get; }

        public NavigationPageBase Page { get; }
    }
}
