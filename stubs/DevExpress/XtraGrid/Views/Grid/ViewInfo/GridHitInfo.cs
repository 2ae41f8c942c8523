// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress is not served): what of a GridView lies under a point.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; internal set; }

        public int RowHandle { get; internal set; }

        public GridColumn Column { get; internal set; }

        public Point HitPoint { get; internal set; }

        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }

        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }

        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge; } }

        public bool InColumnPanel { get { return InColumn || HitTest == GridHitTest.ColumnPanel; } }

        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }
}
