// Stand-in for DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation (DevExpress is not served): where a ribbon's quick access toolbar is shown.
namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Below
    }
}
