// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs (DevExpress is not served): a context menu a GridView is about to show.
using System;
using System.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }

        public DXPopupMenu Menu { get; set; }

        public GridHitInfo HitInfo { get; private set; }

        public Point Point { get; private set; }

        public bool Allow { get; set; }
    }
}
