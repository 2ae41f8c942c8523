// Stand-in for DevExpress.XtraBars.BarDockControls (DevExpress is not served): the form-edge areas a bar manager docks its bars in.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, BarDockControl item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
        }
    }
}
