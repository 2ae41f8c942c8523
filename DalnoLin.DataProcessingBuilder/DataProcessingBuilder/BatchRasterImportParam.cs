using GeoScene.Builder;
using GeoScene.Data;
using System.Drawing;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 批量栅格导入类
    /// </summary>
    public class BatchRasterImportParam
    {

        /// <summary>
        /// 导入类型(生成mbtiles 、 导入数据库)
        /// </summary>


        public Enum_ImportType ImportType { get; set; }

        /// <summary>
        /// 最小级别
        /// </summary>
        public int MinLevel { get; set; } = 1;
        /// <summary>
        /// 最大级别
        /// </summary>
        public int MaxLevel { get; set; } = 18;
        /// <summary>
        /// 是否使用值过滤
        /// </summary>
        public bool IsUseValueFilter { get; set; } = false;
        /// <summary>
        /// 阈值大于此值为有值
        /// </summary>
        public int ThresholdValue { get; set; }
        /// <summary>
        /// 阈值小于此值为无值
        /// </summary>
        public int ThresholdNoValue { get; set; }
        /// <summary>
        /// 值过滤 将阈值内切片 转为RGB值
        /// </summary>
        public Color RGBValue { get; set; } = System.Drawing.Color.White;
        /// <summary>
        /// 是否使用投影坐标系进行矩阵匹配
        /// 如果投影坐标系影像转换为三维地图4326坐标系失败 可参考此参数
        /// </summary>
        public bool IsUseCoordInfo { get; set; } = false;
        /// <summary>
        /// 坐标系信息
        /// </summary>
        public CoordinateInfo CoordInfo { get; set; }

        /// <summary>
        /// Selects the stretch mode for raster values during import; the default is the enum's zero
        /// member.
        /// </summary>
        public Enum_StetchType StetchType { get; set; }

        /// <summary>
        /// 根据矢量筛选导入影像
        /// </summary>
        public bool IsUesPolygonFliter { get; set; } = false;
        /// <summary>
        /// 影像导入后的存储方式
        /// MongoDB  GridFS
        /// LevelDb
        /// </summary>
        public EnumStorageType StorageType { get; set; } = EnumStorageType.MongoGridFS;
        /// <summary>
        /// 过滤多边形面要素集
        /// </summary>
        public GSOFeatures FliterPolygons { get; set; }
        /// <summary>
        /// 根据高程值过滤需要导入的影像
        /// 从配置文件读取 以该值为中心 上下浮动0.25米 则为过滤值
        /// </summary>
        public double TerrainFliterValue { get; set; } = 0;

        /// <summary>
        /// 空值替换方式：
        /// 拉伸为255、
        /// 或最近非空值
        /// </summary>
        public Enum_RestricMode RestricMode { get; set; } = 0;
    }
}
