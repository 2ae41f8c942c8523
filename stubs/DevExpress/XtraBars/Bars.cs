// Stand-in for DevExpress.XtraBars.Bars (DevExpress is not served): the bars of a bar manager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars)
                Add(bar);
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
        }

        protected override void RemoveItem(int index)
        {
            var bar = this[index];
            base.RemoveItem(index);
            if (bar.Manager == manager) bar.Manager = null;
        }

        protected override void ClearItems()
        {
            var bars = new Bar[Count];
            CopyTo(bars, 0);
            base.ClearItems();
            foreach (var bar in bars)
                if (bar.Manager == manager) bar.Manager = null;
        }
    }
}
