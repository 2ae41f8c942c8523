// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewItemCollection (DevExpress is not served): the entries of a backstage view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemCollection : Collection<BackstageViewItemBase>
    {
        private readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BackstageViewItemBase item)
        {
            item.Backstage = owner;
            base.InsertItem(index, item);
            owner.OnItemsChanged();
        }

        protected override void SetItem(int index, BackstageViewItemBase item)
        {
            this[index].Backstage = null;
            item.Backstage = owner;
            base.SetItem(index, item);
            owner.OnItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Backstage = null;
            base.RemoveItem(index);
            owner.OnItemsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Backstage = null;
            base.ClearItems();
            owner.OnItemsChanged();
        }
    }
}
