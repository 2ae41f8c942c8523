// Stand-in for DevExpress.XtraTreeList.TreeListViewStyle (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum TreeListViewStyle
    {
        Default,
        TreeList,
        TreeView
    }
}
