/*
 * Toggles the camera between underground and on-ground modes and keeps the underground floor
 * visible only in underground mode. When leaving underground with a camera distance of zero or
 * less, it rebuilds the view from the eye camera state and jumps there. It then refreshes ribbon
 * control status so that Check, which reads the mode, shows the new state.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    //相机切换为第三人称视角
    [ActionAttr("地下视角模式", "切换相机视角为第三人称地下视角")]
    public class OnCameraUnderGroundCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (Globe.Globe.CameraMode == EnumCameraMode.UnderGround)
            {
                Globe.Globe.CameraMode = EnumCameraMode.OnGround;

                // The view is moved only when the distance is zero or less; a positive distance
                // keeps the current view.
                if (Globe.Globe.CameraState.Distance <= 0)
                {
                    GSOCameraState cameraState = new GSOCameraState();
                    //相机模式改为Ground
                    cameraState.AltitudeMode = Globe.Globe.EyeCameraState.AltitudeMode;
                    cameraState.Distance = Globe.Globe.EyeCameraState.Distance;
                    cameraState.Heading = Globe.Globe.EyeCameraState.Heading;
                    cameraState.Latitude = Globe.Globe.EyeCameraState.Latitude;
                    cameraState.Longitude = Globe.Globe.EyeCameraState.Longitude;
                    // The altitude sign is flipped, e.g. an eye altitude of -30 is stored as 30.
                    cameraState.Altitude = -Globe.Globe.EyeCameraState.Altitude;
                    cameraState.Tilt = Globe.Globe.EyeCameraState.Tilt;
                    Globe.Globe.JumpToCameraState(cameraState);
                }
            }
            else
            {
                Globe.Globe.CameraMode = EnumCameraMode.UnderGround;
            }

            Globe.Globe.UnderGroundFloor.Visible = Globe.Globe.CameraMode == EnumCameraMode.UnderGround;

            DalnoLin.Core.GarneVex.Instance.RefreshRibbonChildControlStatus();
        }

        public override CheckState Check()
        {
            return Globe.Globe.CameraMode == EnumCameraMode.UnderGround ? CheckState.Checked : CheckState.Unchecked;
        }
    }
}
