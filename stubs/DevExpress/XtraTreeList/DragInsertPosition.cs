// Stand-in for DevExpress.XtraTreeList.DragInsertPosition (DevExpress is not served): the values the callers set (kept by the control).
namespace DevExpress.XtraTreeList
{
    public enum DragInsertPosition
    {
        None,
        AsChild,
        Before,
        After
    }
}
