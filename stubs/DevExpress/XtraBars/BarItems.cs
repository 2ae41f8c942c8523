// Stand-in for DevExpress.XtraBars.BarItems (DevExpress is not served): the items a bar manager or ribbon owns.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarItems : Collection<BarItem>
    {
        private readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            if (manager != null && item != null) item.Manager = manager;
            base.InsertItem(index, item);
        }
    }
}
