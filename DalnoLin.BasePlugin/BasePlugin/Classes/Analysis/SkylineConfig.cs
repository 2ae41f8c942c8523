/*
 * Nests SkylineConfig, GlobeSet and SkylineSet for XML serialization. SkylineSet stores nothing
 * itself: its properties read and write the main form's globe skyline directly. Serializing
 * therefore captures the live line width and color, and deserializing applies them to the globe at
 * once. The main form's globe control must exist and be a GSOGlobeControl whenever either happens.
 */
using GeoScene.Geometry;
using GeoScene.Globe;
using System.Drawing;
using System.Xml.Serialization;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes.Analysis
{
    [XmlRoot("SkylineConfig")]
    public class SkylineConfig
    {
        [XmlElement("GlobeSet")]
        public GlobeSet GlobeSet
        {
            get { return m_GlobeSet; }
            set { m_GlobeSet = value; }
        }
        /// <summary>
        /// Created eagerly, so the nested chain still exists when the XML lacks this element.
        /// </summary>
        private GlobeSet m_GlobeSet = new GlobeSet();
    }
    [XmlRoot("GlobeSet")]
    public class GlobeSet
    {
        [XmlElement("SkylineSet")]
        public SkylineSet SkylineSet
        {
            get { return m_SkylineSet; }
            set { m_SkylineSet = value; }
        }
        private SkylineSet m_SkylineSet = new SkylineSet();

    }
    [XmlRoot("SkylineSet")]
    public class SkylineSet
    {
        [XmlElement("Width")]
        public int lineWidth
        {
            get
            {
                return (int)((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Skyline.LineWidth;
            }
            set
            {
                ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Skyline.LineWidth = value;
            }
        }

        [XmlElement("Color")]
        public string lineColor
        {
            get
            {
                // The color is stored as the HTML string that ColorTranslator.ToHtml produces, and
                // the setter parses it back with FromHtml.
                return ColorTranslator.ToHtml(((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Skyline.LineColor);
            }
            set
            {
                ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Skyline.LineColor = ColorTranslator.FromHtml(value);
            }
        }
    }
}
