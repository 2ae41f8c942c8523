// Program D's .lfp / metadata.xml classes, missing from this folder: the twins of GarneVex.DataProcessingBuilder.XmlLfp,
// LfpRange, MetaData, ProjectInfo, NetPath and XmlMetadata, with the same XML elements so both programs read each other's files.
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// Lfp 上块数据 边界
    /// </summary>
    public class LfpRange
    {
        public double West { get; set; }
        public double East { get; set; }
        public double South { get; set; }
        public double North { get; set; }
        public double MinZ { get; set; }
        public double MaxZ { get; set; }
    }

    /// <summary>
    /// Lfp 上块数据
    /// </summary>
    [XmlRoot("DataDefine")]
    public class XmlLfp
    {
        private string m_Version = "0";
        private string m_Name = "";
        private int m_AltitudeMode = 2;
        private string m_LocalPath = "./";
        private NetPath m_NetPath = new NetPath();
        private List<string> m_Nodes = new List<string>();
        private LfpOsgbType osgbType;
        private LfpRange m_Range = new LfpRange();
        private MetaData m_MetaData = null;

        /// <summary>
        /// Identity placement: zero position, offset and rotation, unit scale, AltitudeMode 2, local path "./".
        /// </summary>
        public XmlLfp()
        {
            ScaleX = ScaleY = ScaleZ = 1.0;
        }

        [XmlElement("Version")]
        public string Version { get => m_Version; set => m_Version = value; }

        [XmlElement("Name")]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// Written out as text through DataAttribution; Other reads back as CC.
        /// </summary>
        [XmlIgnore]
        public LfpOsgbType LfpOsgbType
        {
            get
            {
                if (osgbType == LfpOsgbType.Other)
                    osgbType = LfpOsgbType.CC;
                return osgbType;
            }
            set { osgbType = value; }
        }

        /// <summary>
        /// Always written from LfpOsgbType; a type read from a file sets the enum, so a re-save keeps it.
        /// </summary>
        [XmlElement("DataAttribution")]
        public string DataAttribution
        {
            get => LfpOsgbType.ToString();
            set { if (System.Enum.TryParse(value, out LfpOsgbType type)) osgbType = type; }
        }

        /// <summary>
        /// "x,y,z" of PositionX/Y/Z; missing or bad parts read as 0.
        /// </summary>
        [XmlElement("Position")]
        public string Position
        {
            get => PositionX.ToString(CultureInfo.InvariantCulture) + "," + PositionY.ToString(CultureInfo.InvariantCulture) + "," + PositionZ.ToString(CultureInfo.InvariantCulture);
            set
            {
                ParseTriple(value, out double x, out double y, out double z);
                PositionX = x;
                PositionY = y;
                PositionZ = z;
            }
        }

        /// <summary>
        /// 海拔。 0代表相对海拔，1代表相对地形，2代表相对底面。一般设置为2.
        /// </summary>
        [XmlElement("AltitudeMode")]
        public int AltitudeMode { get => m_AltitudeMode; set => m_AltitudeMode = value; }

        [XmlElement("OffsetMeters")]
        public string OffsetMeters
        {
            get => OffsetX.ToString(CultureInfo.InvariantCulture) + "," + OffsetY.ToString(CultureInfo.InvariantCulture) + "," + OffsetZ.ToString(CultureInfo.InvariantCulture);
            set
            {
                ParseTriple(value, out double x, out double y, out double z);
                OffsetX = x;
                OffsetY = y;
                OffsetZ = z;
            }
        }

        [XmlElement("Rotation")]
        public string Rotation
        {
            get => RotateX.ToString(CultureInfo.InvariantCulture) + "," + RotateY.ToString(CultureInfo.InvariantCulture) + "," + RotateZ.ToString(CultureInfo.InvariantCulture);
            set
            {
                ParseTriple(value, out double x, out double y, out double z);
                RotateX = x;
                RotateY = y;
                RotateZ = z;
            }
        }

        /// <summary>
        /// A missing part reads as 0, not 1: "2,2" gives (2,2,0).
        /// </summary>
        [XmlElement("Scale")]
        public string Scale
        {
            get => ScaleX.ToString(CultureInfo.InvariantCulture) + "," + ScaleY.ToString(CultureInfo.InvariantCulture) + "," + ScaleZ.ToString(CultureInfo.InvariantCulture);
            set
            {
                ParseTriple(value, out double x, out double y, out double z);
                ScaleX = x;
                ScaleY = y;
                ScaleZ = z;
            }
        }

        [XmlElement("LocalPath")]
        public string LocalPath { get => m_LocalPath; set => m_LocalPath = value; }

        /// <summary>
        /// Null by default, so the element is left out of the file.
        /// </summary>
        [XmlElement]
        public MetaData MetaData { get => m_MetaData; set => m_MetaData = value; }

        [XmlElement("NetPath")]
        public NetPath NetPath { get => m_NetPath; set => m_NetPath = value; }

        [XmlElement("Range")]
        public LfpRange Range { get => m_Range; set => m_Range = value; }

        /// <summary>
        /// Serialized as a NodeList element with one Node child per entry.
        /// </summary>
        [XmlArrayItem("Node")]
        public List<string> NodeList { get => m_Nodes; set => m_Nodes = value; }

        [XmlElement("FlattenPolygon3Ds")]
        public string FlattenPolygon3Ds { get; set; }

        /// <summary>
        /// 模型局部原点 xyz
        /// </summary>
        [XmlIgnore]
        public double PositionX { get; set; }
        [XmlIgnore]
        public double PositionY { get; set; }
        [XmlIgnore]
        public double PositionZ { get; set; }
        /// <summary>
        /// 局部偏移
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
        /// Splits "x,y,z"; null, blank or bad parts give 0 and parts after the third are ignored.
        /// </summary>
        internal static void ParseTriple(string str, out double x, out double y, out double z)
        {
            x = y = z = 0;
            if (string.IsNullOrWhiteSpace(str))
                return;
            var ll = str.Split(',');
            if (ll.Length > 0) double.TryParse(ll[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
            if (ll.Length > 1) double.TryParse(ll[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
            if (ll.Length > 2) double.TryParse(ll[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
        }
    }

    /// <summary>
    /// Coordinate system and origin of a reality-mesh data set.
    /// </summary>
    public class MetaData
    {
        /// <summary>
        /// 全局坐标系格式定义
        /// </summary>
        [XmlElement("Project")]
        public ProjectInfo Project { get; set; } = new ProjectInfo();

        [XmlElement]
        public string Origin
        {
            get => OriginX.ToString(CultureInfo.InvariantCulture) + "," + OriginY.ToString(CultureInfo.InvariantCulture) + "," + OriginZ.ToString(CultureInfo.InvariantCulture);
            set
            {
                XmlLfp.ParseTriple(value, out double x, out double y, out double z);
                OriginX = x;
                OriginY = y;
                OriginZ = z;
            }
        }

        /// <summary>
        /// 模型的基准原点
        /// </summary>
        [XmlIgnore]
        public double OriginX { get; set; }
        [XmlIgnore]
        public double OriginY { get; set; }
        [XmlIgnore]
        public double OriginZ { get; set; }
    }

    public class ProjectInfo
    {
        /// <summary>
        /// Mercator / Geographic / Utm / NoEarth / EPSG / prjfile
        /// </summary>
        [XmlElement("Type")]
        public string Type { get; set; } = "";

        [XmlElement("Param")]
        public string Param { get; set; } = "";

        /// <summary>
        /// Null by default, so the FourParam element is omitted until set; parsed by CLS_Four_Para.
        /// </summary>
        [XmlElement("FourParam")]
        public string Param4 { get; set; }

        /// <summary>
        /// Null by default, so the SevenParam element is omitted until set; parsed by CLS_Seven_Para.
        /// </summary>
        [XmlElement("SevenParam")]
        public string Param7 { get; set; }
    }

    public class NetPath
    {
        /// <summary>
        /// 使用网络类型 0代表本地，1代表采用url方式读取，2代表ip方式登录webservice
        /// </summary>
        [XmlElement("Type")]
        public string Type { get; set; } = "path";

        [XmlElement("Url")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Root of a reality-mesh metadata.xml: its SRS and SRS origin.
    /// </summary>
    [XmlRoot("ModelMetadata")]
    public class XmlMetadata
    {
        [XmlElement]
        public string SRS { get; set; }

        [XmlElement]
        public string SRSOrigin { get; set; }
    }
}
