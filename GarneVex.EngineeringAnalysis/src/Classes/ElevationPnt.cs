/*
 * Represents one elevation point as a point Feature in longitude, latitude and height, with its
 * projected coordinates kept beside it. Built from projected X, Y and Z, it converts to geographic
 * form through CoordinateHelper.Prj2LatLong. Built from a GeoPoint, it works out the projected
 * form later, on the first read of X or Y, through CoordinateHelper.LatLong2Prj. The string
 * properties read the feature's position and format it for display, and RefreshCoord recomputes
 * the projected point for a new coordinate setup.
 */
using GarneVex.CommonTools;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Data;

namespace GarneVex.EngineeringAnalysis.Classes
{
    /// <summary>
    /// 高程点信息
    /// </summary>
    public class ElevationPnt
    {
        //高程点坐标转换信息（投影坐标使用）
        public CoordinateInfo CoordInfo { get; set; } = null;

        //投影坐标
        private DalnoLin.Data.Point3d xyzPnt = new DalnoLin.Data.Point3d();

        public ElevationPnt()
        {
        }
        /// <summary>
        /// 构造投影坐标高程点
        /// </summary>
        public ElevationPnt(double x, double y, double z, CoordinateInfo coordinateInfo)
        {
            CoordInfo = coordinateInfo;
            xyzPnt = new Point3d(x, y, z);//投影坐标

            //初始化高程点经纬度信息
            GeoPoint pnt;
            // If the conversion fails, PntFeature stays null, so Longitude, Latitude and Height
            // return empty strings while X and Y come from the given projected values.
            if (CoordinateHelper.Prj2LatLong(coordinateInfo, xyzPnt, out pnt))
            {
                GeoPoint geoPoint = new GeoPoint(pnt.Longitude, pnt.Latitude, pnt.Height);
                PntFeature = new Feature();
                PntFeature.Geometry = new PointGeometry() { Position = geoPoint };
                // The feature name is the given Z value as text, not the converted height.
                PntFeature.Name = z.ToString();
            }
        }

        /// <summary>
        /// 构造原始高度高程点
        /// </summary>
        public ElevationPnt(GeoPoint point)
        {
            // xyzPnt keeps its initial value here, and coordPnt fills it in from this position
            // when X or Y is first read.
            PntFeature = new Feature();
            PntFeature.Geometry = new PointGeometry() { Position = point };
        }

        #region 经纬度和高度信息
        /// <summary>
        /// 高程点位置经度
        /// </summary>
        public string Longitude
        {
            get
            {
                if (postion == null)
                {
                    return string.Empty;
                }
                return postion.Value.Longitude.ToFormatDegree();
            }
        }

        /// <summary>
        /// 高程点位置纬度
        /// </summary>
        public string Latitude
        {
            get
            {
                if (postion == null)
                {
                    return string.Empty;
                }
                return postion.Value.Latitude.ToFormatDegree();
            }
        }

        /// <summary>
        /// 高程点位置高度
        /// </summary>
        public string Height
        {
            get
            {
                if (postion == null)
                {
                    return string.Empty;
                }
                return postion.Value.Height.ToFormatMetre();
            }
        }
        #endregion

        #region 投影坐标信息
        /// <summary>
        /// 高程点投影坐标X值
        /// </summary>
        public string X
        {
            get
            {
                return coordPnt.X.ToFormatMetre();
            }
        }

        /// <summary>
        /// 高程点投影坐标Y值
        /// </summary>
        public string Y
        {
            get
            {
                return coordPnt.Y.ToFormatMetre();
            }
        }

        /// <summary>
        /// 高程点投影坐标Z值
        /// </summary>
        public string Z
        {
            get
            {
                // Z comes from the height of the geographic position rather than from the stored
                // projected point.
                return postion.Value.Height.ToFormatMetre();
            }
        }

        /// <summary>
        /// 高程点位置
        /// </summary>
        private Point3d coordPnt
        {
            get
            {
                // A projected point with X and Y both zero counts as not yet computed, so the
                // conversion runs again on each read until it gives a non-zero point.
                if (xyzPnt.X == 0 && xyzPnt.Y == 0)
                {
                    if (CoordInfo == null || CoordInfo.Project == null)
                    {
                        xyzPnt = new Point3d();//地理坐标系无需转换坐标
                    }
                    else
                    {
                        // The converted point is written into xyzPnt, which caches it for later
                        // reads of X and Y.
                        CoordinateHelper.LatLong2Prj(CoordInfo, postion.Value, out xyzPnt);
                    }
                }
                return xyzPnt;
            }
            set
            {
                xyzPnt = value;
            }
        }
        #endregion

        /// <summary>
        /// 高程点Feature
        /// </summary>
        public Feature PntFeature { get; set; }


        /// <summary>
        /// 高程点位置坐标
        /// </summary>
        private GeoPoint? postion
        {
            get
            {
                if (PntFeature == null)
                {
                    return null;
                }
                // The cast relies on PntFeature holding a PointGeometry, which both constructors
                // that set PntFeature create.
                return (PntFeature.Geometry as PointGeometry).Position.GetValue();
            }
        }

        /// <summary>
        /// 高程点位置Geometry
        /// </summary>
        public PointGeometry PointGeometry { get; }

        /// <summary>
        /// 刷新高程数据的投影坐标信息
        /// </summary>
        public void RefreshCoord(CoordinateInfo _info)
        {
            CoordInfo = _info;
            // Unlike coordPnt, this always reconverts and overwrites the cached projected point,
            // even when that point is non-zero.
            CoordinateHelper.LatLong2Prj(CoordInfo, postion.Value, out xyzPnt);
        }
    }
}
