// Stand-in for DevExpress.XtraBars.Docking.DockingOptions (DevExpress is not served): a dock manager's docking options (kept; the stand-in's panels are not dragged).
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public class DockingOptions
    {
        public DefaultBoolean AllowDockToCenter { get; set; }

        public bool FloatOnDblClick { get; set; } = true;

        public DefaultBoolean FloatPanelsAlwaysOnTop { get; set; }
    }
}
