/*
 * Starts the globe camera rotating around the current screen centre, then sets the globe's
 * CurFlyID to 1.
 */
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("环视飞行", "使相机绕当前屏幕中心点的位置旋转")]
    public class OnFlyAroundCenterCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.Globe.FlyAroundCenter();
            Globe.Globe.CurFlyID = 1;
        }
    }
}
