using System;
using System.Xml.Serialization;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 软件配置
    /// </summary>
    [Serializable]
    public class SoftwareSetting
    {
        /// <summary>
        /// 支持拓展配置
        /// </summary>
        [XmlElement]
        public SupportExtension SupportExtension { get; set; }
    }
}
