/*
 * Maps a unit string and a list of strings to a CoordInfo XML element through XmlSerializer,
 * writing each string as an Item under Items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GarneVex.BasePlugin.Forms
{
    [XmlRoot("CoordInfo")]
    public class CtrlPointInfos
    {
        [XmlElement("LatLonUnit")]
        public string LatLonFormat { get; set; }
        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<string> CoordInfos { get; set; }
    }
}
