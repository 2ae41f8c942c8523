// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItemCollection (DevExpress is not served): the choices of a radio group.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void SetItem(int index, RadioGroupItem item)
        {
            this[index].Changed -= Item_Changed;
            base.SetItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= Item_Changed;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Changed -= Item_Changed;
            base.ClearItems();
            OnChanged();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
