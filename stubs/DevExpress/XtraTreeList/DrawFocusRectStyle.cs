// Stand-in for DevExpress.XtraTreeList.DrawFocusRectStyle (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
