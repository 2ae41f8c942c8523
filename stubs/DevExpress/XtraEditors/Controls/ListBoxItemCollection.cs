// Stand-in for DevExpress.XtraEditors.Controls.ListBoxItemCollection (DevExpress is not served): the items of a list box.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ListBoxItemCollection : Collection<object>
    {
        private int updateCount;
        internal event EventHandler Changed;

        public new int Add(object item)
        {
            base.Add(item);
            return Count - 1;
        }

        public void AddRange(object[] items)
        {
            updateCount++;
            try
            {
                foreach (var item in items) Add(item);
            }
            finally
            {
                updateCount--;
            }
            OnChanged();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        internal void OnChanged()
        {
            if (updateCount == 0) Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
