/*
 * Maps a CoordInfo XML document, the same root name CoordinateInfo uses, to its LatLonUnit element
 * and the text of each Items/Item element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    [XmlRoot("CoordInfo")]
    public class CtrlPointInfos
    {
        #region 接下来两个属性是解析的关键 
        [XmlElement("LatLonUnit")]
        public string LatLonFormat { get; set; }

        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<string> CoordInfos { get; set; }
        #endregion
    }
}
