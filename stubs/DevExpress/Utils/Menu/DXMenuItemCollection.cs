// Stand-in for DevExpress.Utils.Menu.DXMenuItemCollection (DevExpress is not served): the items of a menu.
using System.Collections.ObjectModel;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }
}
