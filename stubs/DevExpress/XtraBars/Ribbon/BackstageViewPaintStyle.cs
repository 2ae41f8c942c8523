// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewPaintStyle (DevExpress is not served): how a backstage view is painted (kept; the stand-in paints it flat).
namespace DevExpress.XtraBars.Ribbon
{
    public enum BackstageViewPaintStyle
    {
        Default,
        Flat
    }
}
