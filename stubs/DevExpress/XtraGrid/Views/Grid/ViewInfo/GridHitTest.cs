// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (DevExpress is not served): the part of a GridView under a point.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        Column,
        ColumnEdge,
        ColumnPanel,
        Row,
        RowCell,
        RowIndicator,
        EmptyRow
    }
}
