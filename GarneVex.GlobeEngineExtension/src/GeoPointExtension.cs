/*
 * Extension methods turn a GeoPoint into a Point3d in one of two ways. One delegates to
 * GeoTransform for a true geocentric conversion in metres. The other only copies longitude,
 * latitude and height into X, Y and Z.
 */
using DalnoLin.Data;
using DalnoLin.Utility;

namespace GarneVex.GlobeEngineExtension.Classes
{
    public static class GeoPointExtension
    {
        /// <summary>
        /// 将GeoPoint坐标转换为地心空间直角坐标系Point3d类型，单位为米
        /// </summary>
        public static Point3d ToGeocenticPoint3D(this GeoPoint geoPoint)
        {
            return GeoTransform.GeodeticToGeocentic(geoPoint);
        }

        /// <summary>
        /// 将GeoPoint坐标转换为Point3d类型坐标，GeoPoint角度单位为弧度
        /// </summary>
        public static Point3d ToPoint3D(this GeoPoint geoPoint)
        {
            // Values are copied unchanged, so X and Y keep the GeoPoint's angle unit and no
            // projection is applied.
            return new Point3d()
            {
                X = geoPoint.Longitude,
                Y = geoPoint.Latitude,
                Z = geoPoint.Height
            };
        }

    }
}
