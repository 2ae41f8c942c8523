// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitInfo (DevExpress is not served): the result of hit-testing a tab control: the part and the page under the point.
namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        internal XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page)
        {
            HitTest = hitTest;
            Page = page;
        }

        public XtraTabHitTest HitTest { get; }

        public XtraTabPage Page { get; }
    }
}
