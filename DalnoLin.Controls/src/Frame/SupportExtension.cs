using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 支持拓展配置
    /// </summary>
    [Serializable]
    public class SupportExtension
    {
        /// <summary>
        /// 是否使用严格模式
        /// 如果开启，则软件不会加载支持拓展名之外的文件
        /// </summary>
        [XmlAttribute]
        public bool IsStrict { get; set; } = true;
        /// <summary>
        /// 支持影像拓展名
        /// 将按照影像加载显示
        /// </summary>
        [XmlElement]
        public List<string> ImageryExtension { get; set; } = new List<string>()
        {
            "*.mbtiles",
            "*.lrp",
            "*.tif",
            "*.tiff",
            "*.img"
        };
        /// <summary>
        /// 支持地形拓展名
        /// 将按照地形加载显示
        /// </summary>
        [XmlElement]
        public List<string> TerrainExtension { get; set; } = new List<string>()
        {
            "*.lrp",
            "*.tif",
            "*.tiff"
        };
        /// <summary>
        /// 支持模型拓展名
        /// 将按照模型加载显示
        /// </summary>
        [XmlElement]
        public List<string> ModelExtension { get; set; } = new List<string>()
        {
            "*.obj",
            "*.3ds",
            "*.gcm"
        };
    }
}
