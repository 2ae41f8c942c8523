// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewOffice2013StyleOptions (DevExpress is not served): Office 2013 backstage options (kept; the stand-in does not animate).
namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewOffice2013StyleOptions
    {
        public bool AllowShowHideAnimation { get; set; } = true;
    }
}
