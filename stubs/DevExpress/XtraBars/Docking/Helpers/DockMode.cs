// Stand-in for DevExpress.XtraBars.Docking.Helpers.DockMode (DevExpress is not served): the docking hints' look (kept; the stand-in shows no docking hints).
namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum DockMode
    {
        Standard,
        VS2005
    }
}
