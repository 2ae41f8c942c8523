using System.Collections.Generic;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.DataImport.Classes.DataBuilder.Gdb
{
    /// <summary>
    /// GDB 图层条目数据类，存储 GDB 中单个图层的元数据和配置信息
    /// </summary>
    public class GdbLayerItem
    {
        /// <summary>
        /// 是否被选中（用于导入）
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 图层名称
        /// </summary>
        public string LayerName { get; set; }

        /// <summary>
        /// 名称字段（字符串）
        /// </summary>
        public string NameField { get; set; }

        /// <summary>
        /// 图层字段名列表
        /// </summary>
        public List<string> FieldNames { get; set; }

        /// <summary>
        /// 几何类型描述文本
        /// </summary>
        public string GeomTypeText { get; set; }

        /// <summary>
        /// 要素数量
        /// </summary>
        public long FeatureCount { get; set; }

        /// <summary>
        /// 图层是否有 CRS
        /// </summary>
        public bool HasLayerCrs { get; set; }

        /// <summary>
        /// 图层 CRS 是否为地理坐标系（经纬度）
        /// </summary>
        public bool IsGeographic { get; set; }

        /// <summary>
        /// 图层 CRS 的 WKT 字符串
        /// </summary>
        public string LayerSrsWkt { get; set; }

        /// <summary>
        /// 图层 CRS 的 Proj4 字符串
        /// </summary>
        public string LayerSrsProj4 { get; set; }

        /// <summary>
        /// 字段别名映射（字段名 --> 别名）
        /// </summary>
        public Dictionary<string, string> FieldAliases { get; set; }

        /// <summary>
        /// 用户配置的坐标系信息
        /// </summary>
        public CoordinateInfo CoordinateInfo { get; set; }

        /// <summary>
        /// CRS 状态文本
        /// </summary>
        public string CrsStatusText
        {
            get
            {
                // A manually configured CoordinateInfo takes precedence in the text even when the
                // layer has its own CRS.
                if (HasEffectiveCrs)
                {
                    if (CoordinateInfo != null)
                        return "已配置";
                    // Only reached with CoordinateInfo null, where HasEffectiveCrs implies
                    // HasLayerCrs, so the "已配置" branch cannot be taken here.
                    return HasLayerCrs ? "已读取" : "已配置";
                }
                return "缺坐标系";
            }
        }

        /// <summary>
        /// 配置按钮文案
        /// </summary>
        public string ConfigureCrsCaption => HasEffectiveCrs ? "查看/修改" : "配置坐标系";

        /// <summary>
        /// 图层是否具有有效的坐标系（HasLayerCrs 或已手动配置 CoordinateInfo）
        /// </summary>
        public bool HasEffectiveCrs => HasLayerCrs || CoordinateInfo != null;
    }
}
