/*
 * XML-serializable settings for contour rendering: a contour interval plus four line styles
 * (index, standard, half-interval, extra), each with visibility, colour and width. The private
 * fields carry the defaults. Because XmlSerializer builds the object through its default
 * constructor, those defaults survive when the XML omits an element. The public properties are
 * what gets written and read. ContourAttribute keeps its three values as XML attributes, with
 * colour as space-separated numbers and width as text.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace DalnoLin.BasePlugin.Classes
{
    using System.Xml;

    /// <summary>
    /// 坑图层渲染设置
    /// </summary>
    public class ContourSetting
    {
        /// <summary>
        /// Has no initializer, so it stays null unless assigned or read from XML.
        /// </summary>
        public ContourLines ContourLines { get; set; }
        /// <summary>
        /// 等高距
        /// </summary>
        public int ContourInterval { get; set; } = 10;
    }
    public class ContourLines
    {
        /// <summary>
        /// 默认索引等高线
        /// </summary>
        [XmlIgnore]
        private ContourAttribute indexContour = new ContourAttribute()
        {
            Visible = true,
            Color = "176 243 143",
            Width = "2.5"
        };
        /// <summary>
        /// Assigning null replaces the default style, and the serializer then writes no element for
        /// it.
        /// </summary>
        public ContourAttribute IndexContour
        {
            get { return indexContour; }
            set { indexContour = value; }
        }

        [XmlIgnore]
        private ContourAttribute standardContour = new ContourAttribute()
        {
            Visible = true,
            Color = "243 210 143",
            Width = "1.8"
        };
        public ContourAttribute StandardContour
        {
            get { return standardContour; }
            set { standardContour = value; }
        }
        [XmlIgnore]
        private ContourAttribute halfIntervalContour = new ContourAttribute()
        {
            Visible = false,
            Color = "0 0 0",
            Width = "1"
        };
        public ContourAttribute HalfIntervalContour
        {
            get { return halfIntervalContour; }
            set { halfIntervalContour = value; }
        }
        [XmlIgnore]
        private ContourAttribute extraContour = new ContourAttribute()
        {
            Visible = false,
            Color = "0 0 0",
            Width = "1"
        };
        public ContourAttribute ExtraContour
        {
            get { return extraContour; }
            set { extraContour = value; }
        }
    }
    public class ContourAttribute
    {
        /// <summary>
        /// Written as attributes, e.g. &lt;IndexContour Visible="true" Color="176 243 143"
        /// Width="2.5" /&gt;.
        /// </summary>
        [XmlAttribute]
        public bool Visible { get; set; }
        [XmlAttribute]
        public string Color { get; set; }
        [XmlAttribute]
        public string Width { get; set; }
    }
}
