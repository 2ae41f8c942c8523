// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect,
        CheckBoxRowSelect
    }
}
