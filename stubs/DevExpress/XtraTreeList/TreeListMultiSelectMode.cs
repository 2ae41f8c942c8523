// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelectMode (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum TreeListMultiSelectMode
    {
        RowSelect,
        CellSelect
    }
}
