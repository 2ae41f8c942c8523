/*
 * Flies the globe to the camera state saved in the project's base settings, doing nothing when
 * none is stored.
 */
using DalnoLin.BasePlugin.Forms;
using DalnoLin.CommonTools;
using DalnoLin.Controls.FormBase;
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("项目视角", "项目视角")]
    public class OnProjectExtentCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var camera = Main.WorkSpaceMgr.BaseSettingConfig.CameraState;
            if (camera != null)
                Main.GlobeControl.Globe.FlyToCameraState(camera);
        }
    }
}
