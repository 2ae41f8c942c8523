// Stand-in for DevExpress.XtraEditors.ViewInfo.ScrollBarState (DevExpress is not served): the state of a scroll bar element.
namespace DevExpress.XtraEditors.ViewInfo
{
    public enum ScrollBarState
    {
        Normal,
        Pressed,
        Disabled
    }
}
