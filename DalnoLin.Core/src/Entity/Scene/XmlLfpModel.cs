/*
 * Maps an XML scene data document with root element DataDefine onto objects for XmlSerializer.
 * Position, offset, rotation, scale and origin travel in XML as comma-separated strings. The rest
 * of the code works with the separate X, Y and Z doubles, which are kept out of serialization.
 * Each string setter parses its text into those doubles, and each string getter rebuilds the text
 * from them, so the XML that is written always comes from the doubles. Nested classes carry
 * metadata with a projection block, a network path and a bounding range, beside a list of node
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.Core.Entity.Scene
{
    /// <summary>
    /// Fusion xml文件
    /// </summary>
    [XmlRoot("DataDefine")]
    public class XmlLfp
    {
        /// <summary>
        /// Backing fields. m_Position, m_Offset, m_Rotate and m_Scale keep the last raw string that
        /// was set, but the matching getters never read them and build their text from the doubles
        /// instead.
        /// </summary>
        private string m_Version = "0";
        private string m_Name = "";
        private string m_Position = "";
        private string m_Offset = "";
        private string m_Rotate = "";
        private string m_Scale = "";
        private int m_AltitudeMode = 2;
        private string m_LocalPath = "./";
        private NetPath m_NetPath = new NetPath();
        private List<string> m_Nodes = new List<string>();
        private Range m_Range = new Range();
        /// <summary>
        /// MetaData starts null, so XmlSerializer writes no MetaData element until one is assigned
        /// in code or read from a file.
        /// </summary>
        private MetaData m_MetaData = null;
        /// <summary>
        /// The doubles are set here because XmlSerializer calls a string setter only when its
        /// element is present. A file with no Scale element therefore keeps scale 1,1,1, and a file
        /// with no Position element keeps 0,0,0.
        /// </summary>
        public XmlLfp()
        {
            PositionX = PositionY = PositionZ = OffsetX = OffsetY = OffsetZ = RotateX = RotateY = RotateZ = 0D;
            ScaleX = ScaleY = ScaleZ = 1D;
            m_AltitudeMode = 2;
            m_Position = m_Offset = m_Rotate = "0,0,0";
            m_Scale = "1,1,1";
            m_LocalPath = "./";
            m_Version = "0";
        }

        [XmlElement("Version")]
        public string Version { get => m_Version; set => m_Version = value; }
        [XmlElement("Name")]
        public string Name { get => m_Name; set => m_Name = value; }
        [XmlElement("Position")]
        public string Position
        {
            get
            {
                // Formatted with double.ToString in the current culture. For example, PositionX
                // 120.5, PositionY 30 and PositionZ 0 give "120.5,30,0".
                return PositionX.ToString() + "," + PositionY.ToString() + "," + PositionZ.ToString();
            }
            set
            {
                // The raw text is stored, but only the parsed values below affect what Position
                // returns.
                m_Position = value;
                var myValue = value;
                double x = 0, y = 0, z = 0;
                // Null, empty or whitespace-only input skips parsing and leaves all three axes at
                // 0.
                if (!string.IsNullOrWhiteSpace(myValue))
                {
                    // Only the first three parts are used. "1,2,3,4" gives 1,2,3 and "5,6" gives
                    // 5,6,0. A part that double.TryParse rejects, such as "a", becomes 0, because
                    // TryParse sets its output to 0 on failure.
                    var xyzs = myValue.Split(',');
                    for (int i = 0; i < xyzs.Length; i++)
                    {
                        if (i == 0)
                            double.TryParse(xyzs[0], out x);
                        else if (i == 1)
                            double.TryParse(xyzs[1], out y);
                        else if (i == 2)
                            double.TryParse(xyzs[2], out z);
                    }
                }
                // All three doubles are overwritten together, so a shorter string resets the axes
                // it leaves out instead of keeping their old values.
                PositionX = x; PositionY = y; PositionZ = z;
            }
        }
        [XmlElement("AltitudeMode")]
        public int AltitudeMode { get => m_AltitudeMode; set => m_AltitudeMode = value; }
        [XmlElement("OffsetMeters")]
        public string OffsetMeters
        {
            get
            {
                // Same format as Position. The XML element is named OffsetMeters, while the values
                // live in OffsetX, OffsetY and OffsetZ.
                return OffsetX.ToString() + "," + OffsetY.ToString() + "," + OffsetZ.ToString();
            }
            set
            {
                m_Offset = value;
                var myValue = value;
                double x = 0, y = 0, z = 0;
                // Parsed by the same rules as Position: blank input gives 0,0,0, only the first
                // three parts count, and parts that fail to parse become 0.
                if (!string.IsNullOrWhiteSpace(myValue))
                {
                    var xyzs = myValue.Split(',');
                    for (int i = 0; i < xyzs.Length; i++)
                    {
                        if (i == 0)
                            double.TryParse(xyzs[0], out x);
                        else if (i == 1)
                            double.TryParse(xyzs[1], out y);
                        else if (i == 2)
                            double.TryParse(xyzs[2], out z);
                    }
                }
                OffsetX = x; OffsetY = y; OffsetZ = z;
            }
        }
        [XmlElement("Rotation")]
        public string Rotation
        {
            get
            {
                // Rebuilt from RotateX, RotateY and RotateZ, not from the stored m_Rotate text.
                return RotateX.ToString() + "," + RotateY.ToString() + "," + RotateZ.ToString();
            }
            set
            {
                m_Rotate = value;
                var myValue = value;
                double x = 0, y = 0, z = 0;
                if (!string.IsNullOrWhiteSpace(myValue))
                {
                    // Same splitting and TryParse rules as the Position setter.
                    var xyzs = myValue.Split(',');
                    for (int i = 0; i < xyzs.Length; i++)
                    {
                        if (i == 0)
                            double.TryParse(xyzs[0], out x);
                        else if (i == 1)
                            double.TryParse(xyzs[1], out y);
                        else if (i == 2)
                            double.TryParse(xyzs[2], out z);
                    }
                }

                RotateX = x; RotateY = y; RotateZ = z;
            }
        }
        [XmlElement("Scale")]
        public string Scale
        {
            get
            {
                // With the constructor defaults this returns "1,1,1".
                return ScaleX.ToString() + "," + ScaleY.ToString() + "," + ScaleZ.ToString();
            }
            set
            {
                m_Scale = value;
                var myValue = value;
                double x = 0, y = 0, z = 0;
                if (!string.IsNullOrWhiteSpace(myValue))
                {
                    // Same splitting and TryParse rules as the Position setter.
                    var xyzs = myValue.Split(',');
                    for (int i = 0; i < xyzs.Length; i++)
                    {
                        if (i == 0)
                            double.TryParse(xyzs[0], out x);
                        else if (i == 1)
                            double.TryParse(xyzs[1], out y);
                        else if (i == 2)
                            double.TryParse(xyzs[2], out z);
                    }
                }
                ScaleX = x; ScaleY = y; ScaleZ = z;
            }
        }
        [XmlElement("LocalPath")]
        public string LocalPath { get => m_LocalPath; set => m_LocalPath = value; }
        /// <summary>
        /// An XmlElement without a name uses the property name, so the element is called MetaData.
        /// </summary>
        [XmlElement]
        public MetaData MetaData { get => m_MetaData; set => m_MetaData = value; }
        [XmlElement("NetPath")]
        public NetPath NetPath { get => m_NetPath; set => m_NetPath = value; }
        [XmlElement("Range")]
        public Range Range { get => m_Range; set => m_Range = value; }
        /// <summary>
        /// XmlArrayItem writes a NodeList element that holds one Node child element per string.
        /// </summary>
        [XmlArrayItem("Node")]
        public List<string> NodeList { get => m_Nodes; set => m_Nodes = value; }

        /// <summary>
        /// 压平面集合
        /// </summary>
        [XmlElement("FlattenPolygon3Ds")]
        public string FlattenPolygon3Ds { get; set; }

        /// <summary>
        /// These twelve doubles are the working values. XmlIgnore keeps them out of the XML, which
        /// carries them only through the string properties above.
        /// </summary>
        [XmlIgnore]
        public double PositionX { get; set; }
        [XmlIgnore]
        public double PositionY { get; set; }
        [XmlIgnore]
        public double PositionZ { get; set; }
        [XmlIgnore]
        public double OffsetX { get; set; }
        [XmlIgnore]
        public double OffsetY { get; set; }
        [XmlIgnore]
        public double OffsetZ { get; set; }
        [XmlIgnore]
        public double ScaleX { get; set; }
        [XmlIgnore]
        public double ScaleY { get; set; }
        [XmlIgnore]
        public double ScaleZ { get; set; }
        [XmlIgnore]
        public double RotateX { get; set; }
        [XmlIgnore]
        public double RotateY { get; set; }
        [XmlIgnore]
        public double RotateZ { get; set; }


        /// <summary>
        /// Excluded from XML, so XmlSerializer leaves it null and only code can fill it.
        /// </summary>
        [XmlIgnore]
        public LSLayerAttributes LayerAttributes { get; set; }
    }

    /// <summary>
    /// Public fields that all start at 0. They are never written through XmlLfp, because its
    /// LayerAttributes property is ignored by XML.
    /// </summary>
    public class LSLayerAttributes
    {
        public double Opaque = 0;
        public double MaxVisibleAltitude = 0;
        public double MinVisibleAltitude = 0;
        public double ObjectMaxVisibleDistance = 0;
        public double ObjectMinVisibleDistance = 0;
        public double ObjectMaxVisiblePixelSize = 0;
        public double ObjectMinVisiblePixelSize = 0;
    }

    /// <summary>
    /// Origin uses the same string-to-doubles scheme as the vector properties of XmlLfp.
    /// </summary>
    public class MetaData
    {
        private ProjectInfo m_Project = new ProjectInfo();
        private string m_Origin = "";//Simple is centroid
        [XmlElement("Project")]
        public ProjectInfo Project { get => m_Project; set => m_Project = value; }
        [XmlElement]
        public string Origin
        {
            get
            {
                // Rebuilt from OriginX, OriginY and OriginZ with the current culture, not from
                // m_Origin.
                return OriginX.ToString() + "," + OriginY.ToString() + "," + OriginZ.ToString();
            }
            set
            {
                m_Origin = value;
                var myValue = value;
                double x = 0, y = 0, z = 0;
                if (!string.IsNullOrWhiteSpace(myValue))
                {
                    // Same rules as XmlLfp.Position: only the first three parts count, and missing
                    // or unparseable parts become 0.
                    var xyzs = myValue.Split(',');

                    for (int i = 0; i < xyzs.Length; i++)
                    {
                        if (i == 0)
                            double.TryParse(xyzs[0], out x);
                        else if (i == 1)
                            double.TryParse(xyzs[1], out y);
                        else if (i == 2)
                            double.TryParse(xyzs[2], out z);
                    }
                }

                // All three origin values are replaced together, even when the input was blank.
                OriginX = x; OriginY = y; OriginZ = z;
            }
        }
        [XmlIgnore]
        public double OriginX { get; set; }
        [XmlIgnore]
        public double OriginY { get; set; }
        [XmlIgnore]
        public double OriginZ { get; set; }
    }

    /// <summary>
    /// Separate from DalnoLin.Core.WorkSpace.ProjectInfo. Inside that namespace the short name
    /// resolves to the workspace class, not this one.
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// Type defaults to prjfile. FourParam and SevenParam start null, so XmlSerializer omits
        /// those elements unless they are set.
        /// </summary>
        private string m_Type = "prjfile";
        private string m_Param = "";
        private string m_Param4 = null;
        private string m_Param7 = null;
        [XmlElement("Type")]
        public string Type { get => m_Type; set => m_Type = value; }
        [XmlElement("Param")]
        public string Param { get => m_Param; set => m_Param = value; }
        [XmlElement("FourParam")]
        public string Param4 { get => m_Param4; set => m_Param4 = value; }
        [XmlElement("SevenParam")]
        public string Param7 { get => m_Param7; set => m_Param7 = value; }
    }

    public class NetPath
    {
        private string m_Type = "path";
        /// <summary>
        /// Url starts null, so a new XmlLfp writes a NetPath element that holds only Type.
        /// </summary>
        private string m_Url = null;
        [XmlElement("Type")]
        public string Type { get => m_Type; set => m_Type = value; }
        [XmlElement("Url")]
        public string Url { get => m_Url; set => m_Url = value; }
    }
    /// <summary>
    /// All bounds default to 0, and XmlSerializer changes only those whose elements appear in the
    /// file.
    /// </summary>
    public class Range
    {
        [XmlElement("West")]
        public double West { get; set; }
        [XmlElement("East")]
        public double East { get; set; }
        [XmlElement("South")]
        public double South { get; set; }
        [XmlElement("North")]
        public double North { get; set; }
        [XmlElement("MinZ")]
        public double MinZ { get; set; }
        [XmlElement("MaxZ")]
        public double MaxZ { get; set; }
    }
}
