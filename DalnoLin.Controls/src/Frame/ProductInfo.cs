using System;
using System.Xml.Serialization;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 产品基础信息配置
    /// </summary>
    [Serializable]
    public class ProductInfo
    {
        /// <summary>
        /// 产品类别
        /// </summary>
        [XmlElement]
        public int? ProductClassification { get; set; }

        /// <summary>
        ///产品型号
        /// </summary>
        [XmlElement]
        public int ProductType { get; set; }

        /// <summary>
        /// 产品唯一标识
        /// </summary>
        [XmlElement]
        public string ProductId { get; set; }

        /// <summary>
        /// 产品Lic标识
        /// </summary>
        [XmlElement]
        public string LicProductId { get; set; }

        /// <summary>
        /// 上传服务器UserAgent
        /// </summary>
        [XmlElement]
        public string UserAgent { get; set; }

        /// <summary>
        /// 文化名称
        /// </summary>
        [XmlElement]
        public string ResourcesCode { get; set; }
    }
}
