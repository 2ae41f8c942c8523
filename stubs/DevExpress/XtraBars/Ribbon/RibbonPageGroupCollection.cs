// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPageGroupCollection (DevExpress is not served): the groups of a ribbon page; changes re-draw the page.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var group in groups)
                Add(group);
        }

        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            item.Page = page;
            base.InsertItem(index, item);
            page.OnGroupsChanged();
        }

        protected override void SetItem(int index, RibbonPageGroup item)
        {
            this[index].Page = null;
            item.Page = page;
            base.SetItem(index, item);
            page.OnGroupsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Page = null;
            base.RemoveItem(index);
            page.OnGroupsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var group in this) group.Page = null;
            base.ClearItems();
            page.OnGroupsChanged();
        }
    }
}
