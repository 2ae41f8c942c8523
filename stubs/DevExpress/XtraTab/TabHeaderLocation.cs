// Stand-in for DevExpress.XtraTab.TabHeaderLocation (DevExpress is not served): the side of a tab control its page headers are on.
namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation
    {
        Top,
        Left
    }
}
