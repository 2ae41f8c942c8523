// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitTest (DevExpress is not served): what part of a tab control a point is over.
namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest
    {
        None,
        PageHeader,
        PageClient
    }
}
