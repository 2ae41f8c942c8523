// Stand-in for DevExpress.XtraGrid.Columns.FixedStyle (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }
}
