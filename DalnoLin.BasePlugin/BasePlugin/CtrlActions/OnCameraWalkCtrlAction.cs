/*
 * Switches the camera to walk mode and refreshes ribbon control status so Check reports it;
 * running it again leaves walk mode on rather than toggling it off.
 */
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    //相机切换为第一人称视角
    [ActionAttr("行走模式", "切换相机视角为第一人称视角")]
    public class OnCameraWalkCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.Globe.CameraMode = EnumCameraMode.Walk;
            DalnoLin.Core.GarneVex.Instance.RefreshRibbonChildControlStatus();
        }

        public override CheckState Check()
        {
            return Globe.Globe.CameraMode == EnumCameraMode.Walk ? CheckState.Checked : CheckState.Unchecked;
        }
    }
}
