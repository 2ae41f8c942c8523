// Stand-in for DevExpress.XtraBars.Navigation.NavigationPageCollection (DevExpress is not served): the pages of a tab pane; adding or removing a page adds or removes its control.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageCollection : Collection<NavigationPageBase>
    {
        private readonly TabPane owner;

        internal NavigationPageCollection(TabPane owner)
        {
            this.owner = owner;
        }

        public void AddRange(NavigationPageBase[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, NavigationPageBase item)
        {
            base.InsertItem(index, item);
            owner.OnPageAdded(item);
        }

        protected override void SetItem(int index, NavigationPageBase item)
        {
            var old = this[index];
            base.SetItem(index, item);
            owner.OnPageRemoved(old);
            owner.OnPageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            base.RemoveItem(index);
            owner.OnPageRemoved(old);
        }

        protected override void ClearItems()
        {
            var pages = new NavigationPageBase[Count];
            CopyTo(pages, 0);
            base.ClearItems();
            foreach (var page in pages)
                owner.OnPageRemoved(page);
        }
    }
}
