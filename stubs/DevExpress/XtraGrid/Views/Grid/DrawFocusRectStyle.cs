// Stand-in for DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
