/*
 * Opens the driving simulator form for the current globe at its top-left corner; each run creates
 * a new form instance.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("驾驶模拟", "模拟驾驶车辆视角沿线飞行")]
    public class OnDrivingSimulatorCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmDrivingSimulator drivingSimulator = new FrmDrivingSimulator(Globe);
            drivingSimulator.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
        }
    }
}
