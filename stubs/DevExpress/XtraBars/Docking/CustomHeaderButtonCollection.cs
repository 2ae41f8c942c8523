// Stand-in for DevExpress.XtraBars.Docking.CustomHeaderButtonCollection (DevExpress is not served): the caption buttons of a dock panel; changes re-draw the caption.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Docking
{
    public class CustomHeaderButtonCollection : Collection<CustomHeaderButton>
    {
        private readonly DockPanel panel;

        internal CustomHeaderButtonCollection(DockPanel panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, CustomHeaderButton item)
        {
            base.InsertItem(index, item);
            item.Changed += panel.OnHeaderButtonChanged;
            panel.OnHeaderButtonChanged(this, System.EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= panel.OnHeaderButtonChanged;
            base.RemoveItem(index);
            panel.OnHeaderButtonChanged(this, System.EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Changed -= panel.OnHeaderButtonChanged;
            base.ClearItems();
            panel.OnHeaderButtonChanged(this, System.EventArgs.Empty);
        }
    }
}
