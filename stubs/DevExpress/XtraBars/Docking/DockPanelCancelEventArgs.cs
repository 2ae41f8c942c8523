// Stand-in for DevExpress.XtraBars.Docking.DockPanelCancelEventArgs (DevExpress is not served): a dock panel about to change; Cancel stops the change.
namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
            : base(panel)
        {
        }

        public bool Cancel { get; set; }
    }
}
