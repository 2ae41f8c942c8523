// Stand-in for DevExpress.XtraBars.Docking.DockPanelCancelEventHandler (DevExpress is not served): handler of a cancellable dock panel event.
namespace DevExpress.XtraBars.Docking
{
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);
}
