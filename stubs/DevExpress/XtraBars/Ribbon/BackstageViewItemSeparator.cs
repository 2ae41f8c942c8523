// Stand-in for DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator (DevExpress is not served): a line between backstage entries.
namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemSeparator : BackstageViewItemBase
    {
    }
}
