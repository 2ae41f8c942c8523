/*
 * Converts between a camera state, given as focal point, heading, tilt and distance, and the
 * library's Viewpoint. Tilt is stored 90 above the Viewpoint pitch, so the two conversions add and
 * subtract 90 and a round trip returns the original pitch. Neither conversion carries
 * AltitudeMode.
 */
using System;
using DalnoLin.Data;

namespace GarneVex.Core.Classes
{
    public class GSOCameraState
    {
        public double Altitude { get; set; } = 0;

        public double Heading { get; set; } = 0;

        public double Tilt { get; set; } = 0;

        public GSOCameraState()
        {

        }

        /// <summary>
        /// 高度模式
        /// </summary>
        public EnumAltitudeMode AltitudeMode { get; set; }

        /// <summary>
        /// 相机位置到观察目标的距离
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 相机状态转视点
        /// </summary>
        /// <returns>视点</returns>
        public Viewpoint ToViewpoint()
        {
            GeoPoint focalPoint = new GeoPoint(Longitude, Latitude, Altitude);
            // Example: Tilt 45 gives pitch -45. The viewpoint gets an empty name, and Altitude
            // becomes the focal point height.
            Viewpoint viewPointCustom = new Viewpoint("", focalPoint, Heading, (Tilt - 90), Distance);

            return viewPointCustom;
        }
    }
    public static class ViewPointEx
    {
        /// <summary>
        /// 视点转相机状态
        /// </summary>
        /// <param name="viewpoint"></param>
        /// <returns>相机状态</returns>
        public static GSOCameraState ToGSOCameraState(this DalnoLin.Data.Viewpoint viewpoint)
        {
            GSOCameraState result = new GSOCameraState();
            result.Altitude = viewpoint.FocalPoint.Height;
            result.Heading = viewpoint.Heading;
            result.Longitude = viewpoint.FocalPoint.Longitude;
            result.Latitude = viewpoint.FocalPoint.Latitude;
            result.Distance = viewpoint.Range;
            // Pitch -30 becomes Tilt 60, which ToViewpoint turns back into -30.
            result.Tilt = viewpoint.Pitch + 90;

            return result;
        }
    }
}
