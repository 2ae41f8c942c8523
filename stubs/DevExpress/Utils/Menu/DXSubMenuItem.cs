// Stand-in for DevExpress.Utils.Menu.DXSubMenuItem (DevExpress is not served): a menu item holding more items.
namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection items = new DXMenuItemCollection();

        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption)
            : base(caption)
        {
        }

        public DXMenuItemCollection Items { get { return items; } }
    }
}
