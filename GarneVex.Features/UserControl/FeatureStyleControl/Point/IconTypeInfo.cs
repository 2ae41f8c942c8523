/*
 * Groups icons under a type ID and name, with a default flag; the icon list and Tag are XmlIgnore,
 * so XML serialization keeps only the other three properties.
 */
using System;
using System.Collections.Generic;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    /// <summary>
    /// 图标类型信息
    /// </summary>
    public class IconTypeInfo
    {
        public string TypeID { get; set; }
        public string TypeName { get; set; }
        public bool isDefalut { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public List<IconInfo> IconInfos { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Object Tag { get; set; }
    }
}
