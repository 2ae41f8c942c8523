/*
 * Three camera actions that read the globe's current camera state, zero its heading, its tilt or
 * both, and fly to the result. Only those fields change, so the rest of the camera state is kept.
 * Example: heading 35 with tilt 60 becomes heading 0 and tilt 60 for true north, 35 and 0 for
 * vertical, and 0 and 0 for both.
 */
namespace DalnoLin.BasePlugin.CtrlActions
{
    using Core;

    /// <summary>
    /// 正北方向
    /// </summary>
    [ActionAttr("正北方向", "正北方向")]
    public class OnTrueNorthCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var cameraState = Main.GlobeControl.Globe.CameraState;
            cameraState.Heading = 0;
            Main.GlobeControl.Globe.FlyToCameraState(cameraState);
        }
    }

    /// <summary>
    /// 垂直视角
    /// </summary>
    [ActionAttr("垂直视角", "垂直视角")]
    public class OnVerticalViewCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var cameraState = Main.GlobeControl.Globe.CameraState;
            cameraState.Tilt = 0;
            Main.GlobeControl.Globe.FlyToCameraState(cameraState);
        }
    }

    /// <summary>
    /// 正北+垂直方向
    /// </summary>
    [ActionAttr("正北+垂直方向", "正北+垂直方向")]
    public class OnVerticalNorthCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var cameraState = Main.GlobeControl.Globe.CameraState;
            cameraState.Heading = 0;
            cameraState.Tilt = 0;
            Main.GlobeControl.Globe.FlyToCameraState(cameraState);
        }
    }
}
