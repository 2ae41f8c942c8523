/*
 * Starts the globe camera orbiting the focal point of the current view at fly speed 10, then
 * records usage event 5088. The two action classes share this path. They differ only in the
 * trigger tag sent with the event: MenuAction for the first and RightMouse for the right-click
 * menu command.
 */
using DalnoLin.Controls;
using static DalnoLin.Controls.GlobeManipulator;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("绕当前场景中心点旋转", "绕当前场景中心点旋转")]
    public class OnFlyAroundCenterPointCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The orbit centre is the viewpoint's focal point, read at the moment the action runs.
            GeoPoint geoPoint = VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.Viewpoint.FocalPoint;

            // Only the speed is set; every other orbit option keeps the default of a new
            // FlyAroundPointOptions.
            FlyAroundPointOptions flyAroundPointOptions = new FlyAroundPointOptions()
            {
                flySpeed = 10
            };
            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyAroundPoint(geoPoint, flyAroundPointOptions);

            //增加埋点功能
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // Runs only when a tracking manager exists, because of the ?. above, and is
                // wrapped in CatchBuriedException instead of being called directly from Run.
                VelviVio.Instance.BuriedMgr.BuriedInfo(5088, true, new System.Collections.Generic.Dictionary<string, string>() { { "trigger", "MenuAction" } });
            });
        }
    }
    /// <summary>
    /// Same orbit as the class above, bound to the right-click menu entry.
    /// </summary>
    [ActionAttr("右键菜单-绕当前场景中心点旋转", "绕当前场景中心点旋转")]
    public class OnFlyAroundCenterPointContextCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            GeoPoint geoPoint = VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.Viewpoint.FocalPoint;

            FlyAroundPointOptions flyAroundPointOptions = new FlyAroundPointOptions()
            {
                flySpeed = 10
            };
            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyAroundPoint(geoPoint, flyAroundPointOptions);

            //增加埋点功能
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                // Same event id as the menu action, so only the trigger tag tells the two apart in
                // the recorded data.
                VelviVio.Instance.BuriedMgr.BuriedInfo(5088, true, new System.Collections.Generic.Dictionary<string, string>() { { "trigger", "RightMouse" } });
            });
        }
    }
}
