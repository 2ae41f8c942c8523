// Stand-in for DevExpress.XtraTreeList.DragNodesMode (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum DragNodesMode
    {
        None,
        Single,
        Multiple
    }
}
