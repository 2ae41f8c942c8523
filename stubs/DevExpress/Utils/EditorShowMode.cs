// Stand-in for DevExpress.Utils.EditorShowMode (DevExpress is not served): when an in-place editor opens.
namespace DevExpress.Utils
{
    public enum EditorShowMode
    {
        Default,
        MouseDown,
        Click
    }
}
