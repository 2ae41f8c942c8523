// Stand-in for DevExpress.XtraBars.Docking.DockPanelEventHandler (DevExpress is not served): handler of a dock panel event.
namespace DevExpress.XtraBars.Docking
{
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
}
