// Stand-in for DevExpress.XtraBars.BarItemLinkCollection (DevExpress is not served): the links of a bar, menu or ribbon group; every change rebuilds the owner's view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        private readonly IBarLinksHost host;

        internal BarItemLinkCollection(IBarLinksHost host)
        {
            this.host = host;
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            base.Add(link);
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item, false);
            base.Insert(index, link);
            return link;
        }

        /// <summary>Removes the first link of the item; false when the item has no link here.</summary>
        public bool Remove(BarItem item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Item == item)
                {
                    RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        internal IBarLinksHost Host { get { return host; } }

        protected override void InsertItem(int index, BarItemLink item)
        {
            item.Host = host;
            base.InsertItem(index, item);
            host?.LinksChanged();
        }

        protected override void SetItem(int index, BarItemLink item)
        {
            this[index].Host = null;
            item.Host = host;
            base.SetItem(index, item);
            host?.LinksChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Host = null;
            base.RemoveItem(index);
            host?.LinksChanged();
        }

        protected override void ClearItems()
        {
            foreach (var link in this) link.Host = null;
            base.ClearItems();
            host?.LinksChanged();
        }
    }
}
