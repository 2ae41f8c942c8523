/*
 * Models coordinate settings for XML serialization: a latitude/longitude format string plus a list
 * of string items.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Xml.Serialization;

namespace GarneVex.PluginCommon.Forms.Coordinate
{
    /// <summary>
    /// In the serialized XML, each list entry is an Item element inside Items, under the CoordInfo
    /// root.
    /// </summary>
    [XmlRoot("CoordInfo")]
    public class CtrlPointInfos
    {
        /// <summary>
        /// 纬度经度度量格式：度,度分,度分秒,度分_泰良科夫斯基,度分_克拉索夫斯基
        /// </summary>
       [XmlElement("LatLonUnit")]
       public string LatLonFormat { get; set; }
        /// <summary>
        /// 格式
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<string> CoordInfos { get; set;}

    }
}
