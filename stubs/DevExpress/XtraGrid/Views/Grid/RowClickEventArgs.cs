// Stand-in for DevExpress.XtraGrid.Views.Grid.RowClickEventArgs (DevExpress is not served): a mouse click on a row.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowClickEventArgs : DevExpress.Utils.DXMouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs me, GridHitInfo hitInfo)
            : base(me.Button, me.Clicks, me.X, me.Y, me.Delta)
        {
            HitInfo = hitInfo;
        }

        public GridHitInfo HitInfo { get; private set; }

        public int RowHandle { get { return HitInfo.RowHandle; } }
    }
}
