// Stand-in for DevExpress.XtraBars.Docking.DockPanelCollection (DevExpress is not served): a list of dock panels.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCollection : Collection<DockPanel>
    {
        private readonly DockManager manager;
        private readonly bool hidden;

        internal DockPanelCollection(DockManager manager, bool hidden)
        {
            this.manager = manager;
            this.hidden = hidden;
        }

        public void AddRange(DockPanel[] panels)
        {
            foreach (var panel in panels)
                Add(panel);
        }

        protected override void InsertItem(int index, DockPanel item)
        {
            if (Contains(item)) return;
            base.InsertItem(index, item);
            if (manager != null)
            {
                item.Register(manager);
                if (hidden) item.Visibility = DockVisibility.Hidden;
            }
        }
    }
}
