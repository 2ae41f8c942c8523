/*
 * Maps the DataDefine root of an lpc XML file to properties through XmlSerializer, and every
 * element has a default for when the file omits it. Position is serialized as one comma-separated
 * string but held as three doubles that the serializer ignores. Reading parses the string into
 * those doubles, and writing rebuilds the string from them, so PositionX, PositionY and PositionZ
 * are the real state. BoundingBox is a nested element of six coordinates, each zero by default.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GarneVex.CommonTools;
using DalnoLin.Controls;

namespace DalnoLin.Feature.Class
{
    //解析lpc文件的类
    [XmlRoot("DataDefine")]
    public class XmlLpc
    {
        /// <summary>
        /// These initial values remain whenever the XML lacks the matching element, because
        /// XmlSerializer leaves properties of missing elements untouched.
        /// </summary>
        private string m_Version = "0";
        private string m_Name = "model";
        /// <summary>
        /// Only the Position setter writes this. The getter builds its text from PositionX,
        /// PositionY and PositionZ, and the default "0,0,0" agrees with the zeros set in the
        /// constructor.
        /// </summary>
        private string m_Position = "0,0,0";
        private string m_PointColorType = "COLOR";
        private string m_LocalPath = "./data";
        private string m_FileExt = "lob";
        private double m_Scale = 0.001;
        private int m_AltitudeMode = 2;

        private int m_Points = 0;
        private int m_Levels = 10;
        private int m_HierarchyStepSize = 5;

        private BoundingBox m_BoundingBox = new BoundingBox();

        public XmlLpc()
        {
            PositionY = PositionZ = PositionX = 0.0;
        }
        [XmlElement("Version")]
        public string Version
        {
            get { return m_Version; }
            set { this.m_Version = value; }
        }

        [XmlElement("Name")]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set { m_Name = value; }
        }
        [XmlElement("Position")]
        public string Position
        {
            get
            {
                // Uses the invariant culture, so the comma only ever separates the three parts.
                return PositionX.ToString(CultureInfo.InvariantCulture) + "," + PositionY.ToString(CultureInfo.InvariantCulture) + "," + PositionZ.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                this.m_Position = value;
                var positionStr = value;
                double x = 0;
                double y = 0;
                double z = 0;
                // Blank input, or any part that fails to parse, gives 0 for that coordinate, since
                // TryParse outputs 0 on failure, and parts after the third are ignored. Splitting
                // happens first, so AllowThousands never sees a comma: "120.5,30,abc" gives 120.5,
                // 30, 0, and "1,234,5,6" gives 1, 234, 5.
                if (!string.IsNullOrWhiteSpace(positionStr))
                {
                    var strArr = positionStr.Split(new char[] { ',' });
                    for (var i = 0; i < strArr.Length; i++)
                    {
                        if (i == 0)
                        {
                            double.TryParse(strArr[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                        }
                        else if (i == 1)
                        {
                            double.TryParse(strArr[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);

                        }
                        else if (i == 2)
                        {
                            double.TryParse(strArr[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z);
                        }
                    }
                }
                PositionX = x;
                PositionY = y;
                PositionZ = z;
            }
        }
        [XmlElement("AltitudeMode")]
        public int AltitudeMode
        {
            get
            {
                return this.m_AltitudeMode;
            }
            set
            {
                m_AltitudeMode = value;
            }
        }

        [XmlElement("LocalPath")]
        public string LocalPath
        {
            get
            {
                return this.m_LocalPath;
            }
            set
            {
                this.m_LocalPath = value;
            }
        }

        [XmlElement("Points")]
        public int Points
        {
            get
            {
                return this.m_Points;
            }
            set
            {
                m_Points = value;
            }
        }
        [XmlElement("Levels")]
        public int Levels
        {
            get
            {
                return this.m_Levels;
            }
            set
            {
                m_Levels = value;
            }
        }

        [XmlElement("Scale")]
        public double Scale
        {
            get
            {
                return this.m_Scale;
            }
            set
            {
                m_Scale = value;
            }
        }

        [XmlElement("PointColorType")]
        public string PointColorType
        {
            get { return this.m_PointColorType; }
            set { this.m_PointColorType = value; }
        }

        [XmlElement("BoundingBox")]
        public BoundingBox BoundingBox
        {
            get
            {
                return this.m_BoundingBox;
            }
            set
            {
                this.m_BoundingBox = value;
            }
        }
        [XmlElement("FileExt")]
        public string FileExt
        {
            get
            {
                return this.m_FileExt;
            }
            set
            {
                this.m_FileExt = value;
            }
        }

        [XmlElement("HierarchyStepSize")]
        public int HierarchyStepSize
        {
            get
            {
                return this.m_HierarchyStepSize;
            }
            set
            {
                m_HierarchyStepSize = value;
            }
        }

        /// <summary>
        /// Kept out of the XML; the three doubles are serialized only inside the Position string.
        /// </summary>
        [XmlIgnore]
        public double PositionX { get; set; }
        [XmlIgnore]
        public double PositionY { get; set; }
        [XmlIgnore]
        public double PositionZ { get; set; }
    }

    /// <summary>
    /// Serialized as six separate MinX to MaxZ child elements; nothing here requires a Min value to
    /// be at most its Max.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox()
        {
            MinX = MinY = MinZ = MaxX = MaxY = MaxZ = 0.0;
        }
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
