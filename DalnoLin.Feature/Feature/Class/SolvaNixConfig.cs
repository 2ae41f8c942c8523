/*
 * XML-serializable settings under the root element TXTConfig, holding two string lists whose items
 * are written as Missile and Warhead elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.Feature.Class
{
    [XmlRoot("TXTConfig")]
    public class SolvaNixConfig
    {
        [XmlArrayItem("Missile")]
        public List<string> Missiles { get; set; }

        [XmlArrayItem("Warhead")]
        public List<string> Warheads { get; set; }

    }

}
