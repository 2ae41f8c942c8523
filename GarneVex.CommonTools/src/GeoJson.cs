using System.Collections.Generic;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// GeoJSON要素集合(Feature Collection)
    /// </summary>
    public class GeoJsonFeatureCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeoJsonFeatureCollection()
        {
            // The type strings are fixed in the constructors so that a serialized object carries
            // the GeoJSON type member without the caller setting it.
            type = "FeatureCollection";
            features = new List<GeoJsonFeature>();
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 要素列表
        /// </summary>
        public List<GeoJsonFeature> features { get; set; }
        /// <summary>
        /// crs 有可能导出来之后，无坐标系
        /// </summary>
        public string crs { get; set; }
        /// <summary>
        /// bbox 范围
        /// </summary>
        public string bbox { get; set; }
    }

    /// <summary>
    /// GeoJSON要素(Feature)
    /// </summary>
    public class GeoJsonFeature
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeoJsonFeature()
        {
            type = "Feature";
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 要素几何
        /// </summary>
        public GeoJsonGeometry geometry { get; set; }
        /// <summary>
        /// 要素属性
        /// </summary>
        public string properties { get; set; }
    }

    /// <summary>
    /// GeoJSON几何类型
    /// </summary>
    public class GeoJsonGeometry
    {
        /// <summary>
        /// 类型
        /// </summary>
        public GeoJsonGeometryTypeEnum type { get; set; }
        /// <summary>
        /// 坐标点列表
        /// 点，固定长度为2
        /// POINT(102 0.5)
        /// {"type":"Point","coordinates":[102,0.5]}   
        /// 
        /// 线，长度不固定
        /// LINESTRING(102 0.5,101 4,100 4,95 2)
        /// {"type":"LineString","coordinates":[[102,0.5],[101,4],[100,4],[95,2]]}
        /// 面，固定为二维数组
        /// ([10,35],[45,20],[30,5],[10,10],[10,35])
        /// {"type":"Polygon","coordinates":[[[10,35],[45,20],[30,5],[10,10],[10,35]]]}
        /// </summary> 
        public List<GeoJsonCoordinate> coordinates { get; set; }

    }

    /// <summary>
    /// GeoJSON几何地点坐标
    /// </summary>
    public class GeoJsonCoordinate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeoJsonCoordinate()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="x">经度</param>
        /// <param name="y">纬度</param>
        /// <param name="z">高度</param>
        public GeoJsonCoordinate(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// 经度
        /// </summary>
        public double x { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double y { get; set; }
        /// <summary>
        /// 高度 (有可能导出为null)
        /// </summary>
        public double z { get; set; }

    }

    /// <summary>
    /// GeoJSON属性类
    /// </summary> 
    public class GeoJsonProperties
    {
    }
}
