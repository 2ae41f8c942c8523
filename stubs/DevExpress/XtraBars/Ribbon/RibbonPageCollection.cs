// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageCollection (DevExpress is not served): the pages of a ribbon; changes re-draw the ribbon's tabs.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (var page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, RibbonPage item)
        {
            item.Ribbon = ribbon;
            base.InsertItem(index, item);
            ribbon.OnPagesChanged();
        }

        protected override void SetItem(int index, RibbonPage item)
        {
            this[index].Ribbon = null;
            item.Ribbon = ribbon;
            base.SetItem(index, item);
            ribbon.OnPagesChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Ribbon = null;
            base.RemoveItem(index);
            ribbon.OnPagesChanged();
        }

        protected override void ClearItems()
        {
            foreach (var page in this) page.Ribbon = null;
            base.ClearItems();
            ribbon.OnPagesChanged();
        }
    }
}
