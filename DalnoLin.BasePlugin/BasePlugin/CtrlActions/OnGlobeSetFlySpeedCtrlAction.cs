/*
 * Shows the fly-speed settings form modally, so Run blocks until the dialog closes; a new form is
 * created on every run.
 */
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("飞行速度设置", "设置各种飞行过程中的速度，如直线飞行速度、转弯飞行速度、环绕飞行速度等")]
    public class OnGlobeSetFlySpeedCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmGlobeSetFlySpeed frmGlobeSetFlySpeed = new FrmGlobeSetFlySpeed();
            frmGlobeSetFlySpeed.ShowDialog();
        }
    }
}
