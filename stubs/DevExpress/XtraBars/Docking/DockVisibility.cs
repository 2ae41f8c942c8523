// Stand-in for DevExpress.XtraBars.Docking.DockVisibility (DevExpress is not served): whether a dock panel is shown.
namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden
    }
}
