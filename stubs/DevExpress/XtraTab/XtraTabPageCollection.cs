// Stand-in for DevExpress.XtraTab.XtraTabPageCollection (DevExpress is not served): the pages of a tab control; adding or removing a page adds or removes its control.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, XtraTabPage item)
        {
            if (Contains(item)) Remove(item);
            if (index > Count) index = Count;
            base.InsertItem(index, item);
            owner.OnPageAdded(item);
        }

        protected override void SetItem(int index, XtraTabPage item)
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
            var pages = new XtraTabPage[Count];
            CopyTo(pages, 0);
            base.ClearItems();
            foreach (var page in pages)
                owner.OnPageRemoved(page);
        }
    }
}
