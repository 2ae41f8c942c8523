/*
 * Maps a layer description XML document with root DataDefine to objects and back through
 * XmlSerializer attributes, and XmlHelper does the file read and write. XmlLfp keeps position,
 * offset, rotation and scale as numeric X/Y/Z properties that the serializer ignores. Each group
 * is exposed as a comma-separated string property: its setter parses the text into the numbers,
 * and its getter rebuilds the text from them. MetaData, ProjectInfo, NetPath and LfpRange become
 * child elements, and static helpers load, test and save files. Range, XmlMetadata and Texture are
 * separate shapes, the last two for a document rooted at ModelMetadata.
 */
using System.Globalization;
using System.Xml.Serialization;
using GarneVex.CommonTools.Xml;

namespace GarneVex.DataProcessingBuilder
{
    /// <summary>
    /// Lfp 上块数据 边界
    /// </summary>
    public class LfpRange
    {
        /// <summary>
        /// With no XmlElement attributes, XmlSerializer writes each public property under its own
        /// name (West, East, South, North, MinZ, MaxZ). These fields all start at 0, so a file
        /// without a Range element yields a box of zeros.
        /// </summary>
        private double _west;
        private double _east;
        private double _south;
        private double _north;
        private double _minZ;
        private double _maxZ;
        public LfpRange()
        {
            this._west = 0.0;
            this._east = 0.0;
            this._south = 0.0;
            this._north = 0.0;
            this._minZ = 0.0;
            this._maxZ = 0.0;
        }
        public double West
        {
            get
            {
                return this._west;
            }
            set
            {
                this._west = value;
            }
        }
        public double East
        {
            get
            {
                return this._east;
            }
            set
            {
                this._east = value;
            }
        }
        public double South
        {
            get
            {
                return this._south;
            }
            set
            {
                this._south = value;
            }
        }
        public double North
        {
            get
            {
                return this._north;
            }
            set
            {
                this._north = value;
            }
        }
        public double MinZ
        {
            get
            {
                return this._minZ;
            }
            set
            {
                this._minZ = value;
            }
        }
        public double MaxZ
        {
            get
            {
                return this._maxZ;
            }
            set
            {
                this._maxZ = value;
            }
        }
    }
    /// <summary>
    /// Lfp 上块数据
    /// </summary>
    [XmlRoot("DataDefine")]
    public class XmlLfp
    {
        private string m_Version = "0";
        private string m_Name = "";
        /// <summary>
        /// The raw strings last given to Position, OffsetMeters, Rotation and Scale are kept in
        /// m_Position, m_Offset, m_Rotate and m_Scale. The getters do not read these fields; they
        /// rebuild their text from the numeric components.
        /// </summary>
        private string m_Position = "";
        private int m_AltitudeMode=2;
        private string m_Offset = "";
        private string m_Rotate = "";
        private string m_Scale = "";
        private string m_LocalPath = "./";

        /// <summary>
        /// NetPath and Range start as fresh objects, so they are not null after construction.
        /// MetaData starts null and is left out of the file until set; HasMetaData tests for that.
        /// </summary>
        private NetPath m_NetPath = new NetPath();
        private System.Collections.Generic.List<string> m_Nodes = new System.Collections.Generic.List<string>();

        /// <summary>
        /// 上块的数据类型
        /// </summary>
        private LfpOsgbType osgbType;
        /// <summary>
        /// 上块的数据类型string
        /// </summary>
        private string dataAttribution;

        private LfpRange m_Range = new LfpRange();
        private MetaData m_MetaData = null;
        public XmlLfp()
        {
            // Components are zeroed first. The string assignments below then run the setters,
            // which parse "0,0,0" and "1,1,1" back into numbers, so Scale ends at 1,1,1 and the
            // other groups at 0.
            PositionX = PositionZ = PositionY = OffsetX = OffsetY = OffsetZ = RotateX = RotateY = RotateZ = 0.0;
            ScaleX = 1.0;
            ScaleY = 1.0;
            ScaleZ = 1.0;
            AltitudeMode = 2;
            Version = m_Version = "0";
            // A chained assignment runs right to left, so the Rotation, OffsetMeters and Position
            // setters each receive "0,0,0" and refill the X/Y/Z values along the way.
            Position = m_Position = OffsetMeters = m_Offset = Rotation = m_Rotate = "0,0,0";
            Scale = m_Scale = "1,1,1";
            LocalPath = m_LocalPath = "./";
        }

        [XmlElement("Version")]
        public string Version { get => m_Version; set => m_Version = value; }
        [XmlElement("Name")]
        public string Name { get => m_Name; set => m_Name = value; }
        [XmlIgnore]
        public LfpOsgbType LfpOsgbType
        {
            get
            {
                // An Other value is replaced by CC and stored back, so this getter never returns
                // Other.
                if (osgbType == LfpOsgbType.Other)
                {
                    osgbType = LfpOsgbType.CC;
                }
                return osgbType;
            }
            set 
            {
                osgbType = value; 
            }
        }
        [XmlElement("DataAttribution")]
        public string DataAttribution 
        {
            // Written as the LfpOsgbType member name, after the Other-to-CC mapping. Text read
            // from XML lands only in dataAttribution and leaves LfpOsgbType unchanged.
            get => LfpOsgbType.ToString();
            set 
            {
                dataAttribution = value;
            }
        }

        [XmlElement("Position")]
        public string Position { get
            {
                // Uses the invariant culture, so the comma only ever separates the three parts.
                return this.PositionX.ToString(CultureInfo.InvariantCulture) + "," + this.PositionY.ToString(CultureInfo.InvariantCulture) + "," + this.PositionZ.ToString(CultureInfo.InvariantCulture);
            }
            set {
                // The raw text is stored, then split on commas, and only the first three parts are
                // parsed with the invariant culture. For example "100.5,200,-3" gives 100.5, 200
                // and -3, "1,2" leaves Z at 0, and a fourth part is ignored.
                m_Position = value;

                var str = value;
                double x=0;
                double y = 0;
                double z = 0;
                // Null, empty or whitespace input skips parsing, so all three components become 0.
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var ll = str.Split(',');
                    // Only indexes 0 to 2 are parsed, however many parts Split returns, and a
                    // failed TryParse yields 0. Because the text is already split on commas,
                    // AllowThousands never sees a comma inside a part.
                    for (int i = 0; i < ll.Length; i++)
                    {
                        if (i==0)
                        {
                            // Parses with the invariant culture, matching the getter's formatting.
                            double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }
                       
                    }
                }
                // All three components are assigned even when parsing failed, so a bad value
                // resets the stored component rather than keeping its earlier number.
                this.PositionX = x;
                this.PositionY = y;
                this.PositionZ = z;
            }
        }
        /// <summary>
        /// 海拔。 0代表相对海拔，1代表相对地形，2代表相对底面。一般设置为2.
        /// </summary>
        [XmlElement("AltitudeMode")]
        public int AltitudeMode { get => m_AltitudeMode; set => m_AltitudeMode = value; }

        [XmlElement("OffsetMeters")]
        public string OffsetMeters {get
            {
                return this.OffsetX.ToString(CultureInfo.InvariantCulture) + "," + this.OffsetY.ToString(CultureInfo.InvariantCulture) + "," + this.OffsetZ.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Parsed the same way as Position: up to three invariant-culture parts, where a
                // missing or bad part gives 0 and extra parts are ignored.
                m_Offset = value;

                var str = value;
                double x = 0;
                double y = 0;
                double z = 0;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var ll = str.Split(',');
                    for (int i = 0; i < ll.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }
                    }
                }
                this.OffsetX = x;
                this.OffsetY = y;
                this.OffsetZ = z;
            }
        }
        [XmlElement("Rotation")]
        public string Rotation { get
            {
                return this.RotateX.ToString(CultureInfo.InvariantCulture) + "," + this.RotateY.ToString(CultureInfo.InvariantCulture) + "," + this.RotateZ.ToString(CultureInfo.InvariantCulture);
            }
            set {
                // Same three-part parsing as Position, with no unit conversion, so angles keep
                // whatever unit the text carries.
                m_Rotate = value;

                var str = value;
                double x = 0;
                double y = 0;
                double z = 0;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var ll = str.Split(',');
                    for (int i = 0; i < ll.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }
                    }
                }
                this.RotateX = x;
                this.RotateY = y;
                this.RotateZ = z;
            }
        }
        [XmlElement("Scale")]
        public string Scale { get
            {
                return this.ScaleX.ToString(CultureInfo.InvariantCulture) + "," + this.ScaleY.ToString(CultureInfo.InvariantCulture) + "," + this.ScaleZ.ToString(CultureInfo.InvariantCulture);
            }
            set {
                // An empty or unparsable part gives 0 here, not the constructor's 1. For example
                // "2,2" gives ScaleX 2, ScaleY 2 and ScaleZ 0.
                m_Scale = value;

                var str = value;
                double x = 0;
                double y = 0;
                double z = 0;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var ll = str.Split(',');
                    for (int i = 0; i < ll.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }
                    }
                }
                this.ScaleX = x;
                this.ScaleY = y;
                this.ScaleZ = z;
            }
        }
        [XmlElement("LocalPath")]
        public string LocalPath { get => m_LocalPath;  set => m_LocalPath = value; }
        
        [XmlElement]
        public MetaData MetaData{ get => m_MetaData; set => m_MetaData = value; }
        
        [XmlElement("NetPath")]
        public NetPath NetPath { get => m_NetPath; set => m_NetPath = value; }
        
        [XmlElement("Range")]
        public LfpRange Range { get => m_Range; set => m_Range = value; }
        
        /// <summary>
        /// Without an XmlArray attribute, the list is written as a NodeList element holding one
        /// Node element per string. IsLobData searches these entries.
        /// </summary>
        [XmlArrayItem("Node")]
        public System.Collections.Generic.List<string> NodeList { get => m_Nodes; set => m_Nodes = value; }
       
        /// <summary>
        /// Kept as opaque text; nothing in this class parses it.
        /// </summary>
        [XmlElement("FlattenPolygon3Ds")]
        public string FlattenPolygon3Ds { get; set; }
        /// <summary>
        /// 模型局部原点 xyz
        /// </summary>
        [XmlIgnore]
        public double PositionX { get; set; }
        /// <summary>
        /// The serializer skips these numeric components. They persist only through the Position,
        /// OffsetMeters, Rotation and Scale strings, so setting them directly changes what those
        /// getters write.
        /// </summary>
        [XmlIgnore]
        public double PositionY { get; set; }
        [XmlIgnore]
        public double PositionZ { get; set; }
        /// <summary>
        /// 局部偏移 这个值针对要把模型局部原点偏移多少，可以把关系点弄到中间部分
        /// </summary>
        [XmlIgnore]
        public double OffsetX { get; set; }
        [XmlIgnore]
        public double OffsetY { get; set; }
        [XmlIgnore]
        public double OffsetZ { get; set; }
        /// <summary>
        /// 三维缩放比 
        /// </summary>
        [XmlIgnore]
        public double ScaleX { get; set; }
        [XmlIgnore]
        public double ScaleY { get; set; }
        [XmlIgnore]
        public double ScaleZ { get; set; }

        /// <summary>
        /// 三维体 绕轴旋转角度
        /// </summary>
        [XmlIgnore]
        public double RotateX { get; set; }
        [XmlIgnore]
        public double RotateY { get; set; }
        [XmlIgnore]
        public double RotateZ { get; set; }
        /// <summary>
        /// 上块属性 用来处理自发光 或者是 坐标系问题处理
        /// </summary>
        [XmlIgnore]
        public LSLayerAttributes LayerAttributes { get; set; }
       
        /// <summary>
        /// Loads the file and reports whether any Node entry ends in ".lob", comparing in lower
        /// case so ".LOB" also matches. A missing file throws an Exception instead of returning
        /// false, whereas GetXmlLfp returns null in that case.
        /// </summary>
        public static bool IsLobData(string path)
        {
            if (System.IO.File.Exists(path))
            {
                XmlLfp xml = XmlHelper.ReadXml<XmlLfp>(path);
                bool res = xml.NodeList.Exists(o => o.ToLower().EndsWith(".lob"));
                return res;
            }
            throw new System.Exception("数据不存在");
        }
        /// <summary>
        /// Returns null when the file is absent, so the result must be checked before use.
        /// </summary>
        public static XmlLfp GetXmlLfp(string url)
        {
            if (!System.IO.File.Exists(url))
                return null;
            XmlLfp xmllfp = XmlHelper.ReadXml<XmlLfp>(url);
            return xmllfp;
        }
        /// <summary>
        /// True only when a MetaData element was read or a MetaData object was assigned.
        /// </summary>
        public bool HasMetaData()
        {
            return MetaData != null;
        }
        /// <summary>
        /// Writes through XmlHelper in UTF-8. The string properties, not the ignored numeric ones,
        /// carry the transform into the file.
        /// </summary>
        public static void Save(string url, XmlLfp xml)
        {
            XmlHelper.WriteXml(xml, url, System.Text.Encoding.UTF8);
        }
    }
    /// <summary>
    /// Plain public fields that start at 0. Because XmlLfp.LayerAttributes is marked XmlIgnore,
    /// these values are neither saved to nor loaded from the DataDefine file.
    /// </summary>
    public class LSLayerAttributes
    {
        public double Opaque = 0.0;//透明度
        public double MaxVisibleAltitude = 0.0; //可见最大高度
        public double MinVisibleAltitude = 0.0; //可见最小高度
        public double ObjectMaxVisibleDistance = 0.0; //最大可见距离
        public double ObjectMinVisibleDistance = 0.0; //最小可见距离
        public double ObjectMaxVisiblePixelSize = 0.0; //最大可见像素
        public double ObjectMinVisiblePixelSize = 0.0; //最小可见像素
    }
    /// <summary>
    /// Child element of XmlLfp holding the projection and a shared origin. The Origin text parses
    /// into OriginX, OriginY and OriginZ exactly as XmlLfp.Position does, with missing or bad parts
    /// becoming 0.
    /// </summary>
    public class MetaData
    {
        /// <summary>
        /// 全局坐标系格式定义
        /// 
        /// </summary>
        [XmlElement("Project")]
        public ProjectInfo Project { get => m_Project; set => m_Project = value; }
        [XmlElement]
        public string Origin
        {
            get
            {
                // Formatted with the invariant culture, like the XmlLfp string properties.
                return this.OriginX.ToString(CultureInfo.InvariantCulture) + "," + this.OriginY.ToString(CultureInfo.InvariantCulture) + "," + this.OriginZ.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // m_Origin keeps the raw text, but the getter never reads it and always formats
                // OriginX, OriginY and OriginZ instead.
                m_Origin = value;

                var str = value;
                double x = 0;
                double y = 0;
                double z = 0;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    var ll = str.Split(',');
                    for (int i = 0; i < ll.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                        }
                        else if (i == 2)
                        {
                            double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }

                    }
                }
                this.OriginX = x;
                this.OriginY = y;
                this.OriginZ = z;
            }
        }
        /// <summary>
        /// 模型的基准原点 这个原点是世界坐标系的原点 可以使地理坐标系的原点 可以使其它坐标系的原点 但是 因为频繁的计算 浮点数计算会有误差
        /// 所以需要一个Origin 使原点保持一致 在计算世界坐标系下的点的时候 需要转化为 浮点数坐标 相对于Origin的点
        /// </summary>
        [XmlIgnore]
        public double OriginX { get; set; }
        [XmlIgnore]
        public double OriginY { get; set; }
        [XmlIgnore]
        public double OriginZ { get; set; }

        /// <summary>
        /// Project starts as an empty ProjectInfo, so MetaData read without a Project element still
        /// has a non-null Project with empty Type and Param.
        /// </summary>
        private ProjectInfo m_Project = new ProjectInfo();

        private string m_Origin = "";


    }
    /// <summary>
    /// Holds projection details as raw strings and parses none of them. Type and Param start empty
    /// and are written as empty elements. Param4 and Param7 start null and are left out of the file
    /// until set; they are written under the element names FourParam and SevenParam, not their
    /// property names.
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// Mercator / Geographic / Utm / NoEarth/None/ 
        /// </summary>
        [XmlElement("Type")]
        public string Type
        {
            get => m_Type;
            set => m_Type = value;
        }
        /// <summary>
        /// Geographic类型 参数为"0"。
        /// Mercator类型 参数为"中央子午线"。
        /// Utm类型 参数为"中央子午线，带号"。
        /// Noearth类型 参数为"基准纬度"，sph /chj_osgb 格式
        /// 经过软件采集 反算经度后 Noearth类型 形成格式 ：基准纬度；中央子午线 dcl 格式
        /// </summary>
        [XmlElement("Param")]
        public string Param
        {
            get => m_Param;
            set => m_Param = value;
        }
        /// <summary>
        /// fourParam四参数，七参数ReferenceToGPS
        /// </summary>
        [XmlElement("FourParam")]
        public string Param4
        {
            get => m_Param4;
            set => m_Param4 = value;
        }

        [XmlElement("SevenParam")]
        public string Param7
        {
            get => m_Param7;
            set => m_Param7 = value;
        }

        private string m_Type = "";
        private string m_Param = "";
        private string m_Param4 = null;
        private string m_Param7 = null;
    }
    /// <summary>
    /// Type starts as the text "path" and Url as null, so a new instance writes a Type element and
    /// omits Url.
    /// </summary>
    public class NetPath
    {
        /// <summary>
        /// 使用网络类型 0代表本地，1代表采用url方式读取，2代表ip方式登录webservice
        /// </summary>
        [XmlElement("Type")]
        public string Type { get => m_Type; set => m_Type = value; }
        [XmlElement("Url")]
        public string Url { get => m_Url; set => m_Url = value; }

        private string m_Type = "path";
        private string m_Url = null;
    }
    #region osgb
    /// <summary>
    /// Holds the same six bounds as LfpRange, but as auto-properties with explicit element names;
    /// all start at 0.
    /// </summary>
    public class Range
    {
        public Range()
        {
            West = 0.0;
            East = 0.0;
            South = 0.0;
            North = 0.0;
            MinZ = 0.0;
            MaxZ = 0.0;
        }
        /// <summary>
        /// 数据范围-西
        /// </summary>
        [XmlElement("West")]
        public double West
        {
            get;
            set;
        }
        /// <summary>
        /// 数据范围-东
        /// </summary>
        [XmlElement("East")]
        public double East
        {
            get;
            set;
        }
        /// <summary>
        /// 数据范围-南
        /// </summary>
        [XmlElement("South")]
        public double South
        {
            get;
            set;
        }
        /// <summary>
        /// 数据范围-北
        /// </summary>
        [XmlElement("North")]
        public double North
        {
            get;
            set;
        }
        [XmlElement("MinZ")]
        public double MinZ
        {
            get;
            set;
        }
        [XmlElement("MaxZ")]
        public double MaxZ
        {
            get;
            set;
        }
    }
    #region metadata.xml
    /// <summary>
    /// The version is written as an attribute of the ModelMetadata root, not as a child element.
    /// SRS and SRSOrigin stay raw text, and Texture stays null, and is omitted when writing, until
    /// a Texture element is read or one is assigned.
    /// </summary>
    [XmlRoot("ModelMetadata")]
    public class XmlMetadata
    {
        [XmlAttribute("version")]
        public string Version
        {
            get;
            set;
        }
        [XmlElement]
        public string SRS
        {
            get;
            set;
        }
        [XmlElement]
        public string SRSOrigin
        {
            get;
            set;
        }
        [XmlElement]
        public Texture Texture
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Carries only the ColorSource text as a child element.
    /// </summary>
    public class Texture
    {
        [XmlElement]
        public string ColorSource
        {
            get;
            set;
        }
    }
    #endregion
    #endregion
}
