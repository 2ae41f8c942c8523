/*
 * Shows the model library panel in a right-side dock bar that is looked up by the
 * Control_Instrument type. On first use the bar is built with a close button and no auto-hide
 * button, and later calls only show it again. Init runs in both paths, so the panel is initialised
 * again each time the command is used.
 */
using DalnoLin.Core;
using DalnoLin.Feature.UserControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("专业版模型库", "添加模型")]
    class OnAddInstrumentCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            IDockbar dockbar = this.Main.DockBarManager[typeof(Control_Instrument)];
            if (dockbar == null)
            {
                Control_Instrument instrument = new Control_Instrument();
                instrument.Dock = System.Windows.Forms.DockStyle.Fill;
                dockbar = this.Main.DockBarManager.CreateRightTabDockBar("");
                dockbar.IsTabled = false;
                dockbar.ShowAutoHideButton = false;
                dockbar.ShowCloseButton = true;
                dockbar.Title = "模型库";
                dockbar.BarBuild(instrument);
                (dockbar.Control as Control_Instrument)?.Init();
            }
            else
            {
                dockbar.BarShow();
                (dockbar.Control as Control_Instrument)?.Init();
            }
        }
    }
}
