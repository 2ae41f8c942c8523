// Stand-in for DevExpress.XtraEditors.ButtonPanel.BaseButtonCollection (DevExpress is not served): the header buttons of a group box.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.ButtonPanel
{
    public class BaseButtonCollection : Collection<IBaseButton>
    {
        internal event EventHandler Changed;

        public void AddRange(IBaseButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }

        protected override void InsertItem(int index, IBaseButton item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, IBaseButton item)
        {
            base.SetItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
