/*
 * Describes a point-cloud data set as XML with root element DataDefine. XmlLpc holds the set's
 * settings, a BoundingBox and an optional MetaData, and MetaData holds a Project. XmlSerializer
 * can build these classes because each has a public parameterless constructor and public
 * read-write properties. Position and Origin travel as "x,y,z" text, while code reads and writes
 * them as three ignored double properties: the setters parse the text and the getters rebuild it.
 * An element missing from the XML leaves that field's initializer value, because the serializer
 * only calls setters for elements it finds.
 */
namespace DalnoLin.BasePlugin.Classes
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlLpc
    /// </summary>
    [XmlRoot("DataDefine")]
    public class XmlLpc
    {
        /// <summary>
        /// Doubles already start at 0, so this only spells out the starting position of 0,0,0.
        /// </summary>
        public XmlLpc()
        {
            this.PositionX = this.PositionY = this.PositionZ = 0;
        }
        /// <summary>
        /// These initializers are the values kept after deserializing XML that lacks the matching
        /// element.
        /// </summary>
        private string m_Version = "0";
        private string m_Name = "model";
        private string m_Position = "0,0,0";
        private string m_PointColorType = "COLOR";
        private string m_LocalPath = "./data";
        private string m_FileExt = "lob";
        private double m_Scale = 0.001;
        private int m_AltitudeMode = 2;
        private int m_Points = 0;
        private int m_Levels = 10;
        private int m_HierarchyStepSize = 5;
        private MetaData m_MetaData = null;
        /// <summary>
        /// The box is created up front, so a BoundingBox element of zeros is written even if no
        /// bounds are set; assigning null drops the element from the output.
        /// </summary>
        private BoundingBox m_BoundingBox = new BoundingBox();

        [XmlElement("Version")]
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        [XmlElement("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Serialized as "x,y,z" text, while code works with PositionX, PositionY and PositionZ;
        /// the getter rebuilds the text from those, so the stored m_Position string is never read
        /// back.
        /// </summary>
        [XmlElement("Position")]
        public string Position
        {
            get
            {
                // The invariant culture always writes '.' as the decimal mark, so no comma inside
                // a number can clash with the separator. For example X 1.5, Y 2, Z -3 gives
                // "1.5,2,-3".
                return this.PositionX.ToString(CultureInfo.InvariantCulture) + "," + this.PositionY.ToString(CultureInfo.InvariantCulture) + "," + this.PositionZ.ToString(CultureInfo.InvariantCulture);
            }
            // Parsing never throws: missing parts, extra parts beyond the third and unparsable
            // parts all leave 0. For example "12.5,abc" gives X 12.5, Y 0, Z 0, and null or blank
            // text resets all three to 0.
            set
            {

                // Keeps the raw text, though only the parsed doubles feed the getter.
                m_Position = value;
                string s = value;
                // TryParse uses the invariant culture, the one the getter writes.
                double dx = 0, dy = 0, dz = 0;
                if (!string.IsNullOrWhiteSpace(s))
                {
                    // The split happens before parsing, so AllowThousands never joins digit
                    // groups: "1,234" becomes X 1 and Y 234.
                    var array = s.Split(',');
                    for (int i = 0; i < array.Length; i++)
                    {
                        // Only indexes 0 to 2 are used, so a fourth part such as the 4 in
                        // "1,2,3,4" is dropped.
                        if (i == 0)
                        {
                            // NumberStyles.Float accepts surrounding spaces, a sign and an
                            // exponent, so " -1e3" parses to -1000. On failure TryParse writes 0
                            // to the out value.
                            double.TryParse(array[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dx);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(array[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dy);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(array[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dz);
                        }
                    }
                }
                // All three are assigned together, so "5" sets X to 5 and clears Y and Z to 0
                // rather than keeping their old values.
                this.PositionX = dx;
                this.PositionY = dy;
                this.PositionZ = dz;
            }
        }

        [XmlElement("AltitudeMode")]
        public int AltitudeMode
        {
            get { return m_AltitudeMode; }
            set { m_AltitudeMode = value; }
        }

        [XmlElement("LocalPath")]
        public string LocalPath
        {
            get { return m_LocalPath; }
            set { m_LocalPath = value; }
        }

        [XmlElement("Points")]
        public int Points
        {
            get { return m_Points; }
            set { m_Points = value; }
        }

        [XmlElement("Levels")]
        public int Levels
        {
            get { return m_Levels; }
            set { m_Levels = value; }
        }

        [XmlElement("Scale")]
        public double Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }

        }

        [XmlElement("PointColorType")]
        public string PointColorType
        {
            get { return m_PointColorType; }
            set { m_PointColorType = value; }
        }

        [XmlElement("BoundingBox")]
        public BoundingBox BoundingBox
        {
            get { return m_BoundingBox; }
            set { m_BoundingBox = value; }
        }

        [XmlElement("FileExt")]
        public string FileExt
        {
            get { return m_FileExt; }
            set { m_FileExt = value; }
        }

        [XmlElement("HierarchyStepSize")]
        public int HierarchyStepSize
        {
            get { return m_HierarchyStepSize; }
            set { m_HierarchyStepSize = value; }
        }

        /// <summary>
        /// Hidden from XML; only the Position text carries the coordinates.
        /// </summary>
        [XmlIgnore]
        public double PositionX { get; set; }

        [XmlIgnore]
        public double PositionY { get; set; }

        [XmlIgnore]
        public double PositionZ { get; set; }

        /// <summary>
        /// Null by default, so no MetaData element is written unless one is assigned.
        /// </summary>
        [XmlElement]
        public MetaData MetaData
        {
            get { return m_MetaData; }
            set { m_MetaData = value; }
        }
    }

    /// <summary>
    /// Optional block under XmlLpc that holds projection settings and an origin point.
    /// </summary>
    public class MetaData
    {
        [XmlElement]
        public Project Project
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        /// <summary>
        /// Same "x,y,z" round trip as Position: the getter is built from OriginX/Y/Z and bad or
        /// missing parts become 0. An empty origin therefore serializes as "0,0,0".
        /// </summary>
        [XmlElement]
        public string Origin
        {
            get
            {
                return OriginX.ToString(CultureInfo.InvariantCulture) + "," + OriginY.ToString(CultureInfo.InvariantCulture) + "," + OriginZ.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Kept like m_Position; the getter never reads it.
                m_Origin = value;
                string s = value;
                double dx = 0, dy = 0, dz = 0;
                if (!string.IsNullOrWhiteSpace(s))
                {
                    var array = s.Split(',');
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(array[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dx);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(array[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dy);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(array[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dz);
                        }
                    }
                }
                this.OriginX = dx;
                this.OriginY = dy;
                this.OriginZ = dz;
            }
        }

        /// <summary>
        /// These three are the parsed origin, and they stay 0 until Origin is set.
        /// </summary>
        [XmlIgnore]
        public double OriginX { get; set; }

        [XmlIgnore]
        public double OriginY { get; set; }

        [XmlIgnore]
        public double OriginZ { get; set; }
        /// <summary>
        /// Project starts as a new instance, so a MetaData that is written always includes a
        /// Project element unless this is set to null.
        /// </summary>
        private Project m_Project = new Project();
        private string m_Origin = "";
    }

    /// <summary>
    /// Projection description for the point data; the four- and seven-parameter values stay null
    /// unless set, and XmlSerializer then leaves those elements out.
    /// </summary>
    public class Project
    {
        /// <summary>
        /// Defaults to "prjfile" through m_Type.
        /// </summary>
        [XmlElement("Type")]
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Defaults to an empty string, so an empty Param element is still written. FourParam and
        /// SevenParam start null and are left out.
        /// </summary>
        [XmlElement("Param")]
        public string Param
        {
            get { return m_Param; }
            set { m_Param = value; }
        }

        /// <summary>
        /// 四参数值
        /// </summary>
        [XmlElement("FourParam")]
        public string Param4
        {
            get { return m_Param4; }
            set { m_Param4 = value; }
        }

        /// <summary>
        /// 七参数值
        /// </summary>
        [XmlElement("SevenParam")]
        public string Param7
        {
            get { return m_Param7; }
            set { m_Param7 = value; }
        }

        /// <summary>
        /// These defaults stay in place for any element that the XML does not contain.
        /// </summary>
        private string m_Type = "prjfile";
        private string m_Param = "";
        private string m_Param4 = null;
        private string m_Param7 = null;
    }

    /// <summary>
    /// Extent of the point cloud; all six bounds start at 0 and are not checked for min not
    /// exceeding max.
    /// </summary>
    public class BoundingBox
    {
        /// <summary>
        /// Each bound already starts at 0 as a double, so this assignment only makes the empty box
        /// explicit.
        /// </summary>
        public BoundingBox()
        {
           
            this.MinX = this.MinY = this.MinZ = this.MaxX = this.MaxY = this.MaxZ = 0;

        }

        /// <summary>
        /// Each bound is its own element, unlike the single "x,y,z" text used for Position and
        /// Origin.
        /// </summary>
        [XmlElement("MinX")]
        public double MinX { get; set; }

        [XmlElement("MinY")]
        public double MinY { get; set; }

        [XmlElement("MinZ")]
        public double MinZ { get; set; }

        [XmlElement("MaxX")]
        public double MaxX { get; set; }

        [XmlElement("MaxY")]
        public double MaxY { get; set; }

        [XmlElement("MaxZ")]
        public double MaxZ { get; set; }
    }
}
