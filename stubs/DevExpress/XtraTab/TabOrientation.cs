// Stand-in for DevExpress.XtraTab.TabOrientation (DevExpress is not served): the direction of header text (kept; the stand-in draws it horizontally).
namespace DevExpress.XtraTab
{
    public enum TabOrientation
    {
        Default,
        Horizontal
    }
}
