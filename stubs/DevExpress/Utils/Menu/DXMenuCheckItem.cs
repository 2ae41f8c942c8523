// Stand-in for DevExpress.Utils.Menu.DXMenuCheckItem (DevExpress is not served): a menu item with a check mark.
namespace DevExpress.Utils.Menu
{
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem()
        {
        }

        public DXMenuCheckItem(string caption)
            : base(caption)
        {
        }

        public bool Checked { get; set; }
    }
}
