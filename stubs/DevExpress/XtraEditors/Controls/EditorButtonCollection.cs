// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonCollection (DevExpress is not served): the buttons of a button editor.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Changed += Item_Changed;
            OnChanged();
        }

        protected override void SetItem(int index, EditorButton item)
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
