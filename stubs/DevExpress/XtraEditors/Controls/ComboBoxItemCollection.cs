// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection (DevExpress is not served): the items a combo box offers.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : Collection<object>
    {
        private int updateCount;
        internal event EventHandler Changed;

        public void AddRange(object[] items)
        {
            BeginUpdate();
            try
            {
                foreach (var item in items) Add(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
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

        private void OnChanged()
        {
            if (updateCount == 0) Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
