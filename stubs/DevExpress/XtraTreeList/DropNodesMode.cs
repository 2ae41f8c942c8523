// Stand-in for DevExpress.XtraTreeList.DropNodesMode (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum DropNodesMode
    {
        Default,
        Standard,
        Advanced
    }
}
