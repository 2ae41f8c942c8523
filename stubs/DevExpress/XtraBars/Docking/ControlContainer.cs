// Stand-in for DevExpress.XtraBars.Docking.ControlContainer (DevExpress is not served): the client area of a dock panel, holding its content controls.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }
}
