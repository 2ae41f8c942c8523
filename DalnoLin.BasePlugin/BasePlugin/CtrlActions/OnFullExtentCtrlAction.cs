/*
 * Flies the main globe's camera to one fixed camera state built from hard-coded longitude,
 * latitude and distance; other camera fields keep the values a new GSOCameraState has.
 */
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("显示全球", "显示全球")]
    public class OnFullExtentCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            GSOCameraState gsOCameraState = new GSOCameraState();
            gsOCameraState.Longitude = 109.07286491474;
            gsOCameraState.Latitude = 37.3716091749733;
            gsOCameraState.Distance = 2.073247352E7;

            Main.GlobeControl.Globe.FlyToCameraState(gsOCameraState);
        }
    }
}
