using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 保存地面控制点坐标成果类
    /// </summary>
    [XmlRoot("CoordInfo")]
    public class CtrlPointInfos
    {
        /// <summary>
        /// 经纬度坐标格式
        /// </summary>
        [XmlElement("LatLonUnit")]
        public string LatLonFormat
        { set; get; }

        /// <summary>
        /// 控制点集合
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<string> CoordInfos
        { set; get; }
    }
}
