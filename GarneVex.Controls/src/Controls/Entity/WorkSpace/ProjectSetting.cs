/*
 * Project settings serialized with XmlSerializer, plus a viewpoint record. Images are persisted
 * only as Base64 strings; the Image properties are XmlIgnore wrappers that convert through
 * ImgHelper on every get and set. TxViewpoint flattens a Viewpoint, whose focal point is a
 * GeoPoint, into plain longitude, latitude, altitude and camera doubles so that it serializes as
 * simple elements. ToViewpoint converts one way, and SetValue or ToTxViewpoint convert the other.
 */
using System.Drawing;
using System.Xml.Serialization;
using DalnoLin.Data;
using GarneVex.CommonTools;

namespace GarneVex.Controls.Entity.WorkSpace
{
    /// <summary>
    /// 工程配置
    /// </summary>
    public class ProjectSetting
    {
        /// <summary>
        /// 工程文件版本
        /// </summary>
        [XmlElement("Version")]
        public string Version { get; set; }

        /// <summary>
        /// 工程名
        /// </summary>
        [XmlElement("ProjectName")]
        public string ProjectName { get; set; }

        /// <summary>
        /// 场景封面图
        /// </summary>
        [XmlElement("SceneImageBase64")]
        public string SceneImageBase64 { get; set; }
        /// <summary>
        /// 场景封面是否可见
        /// </summary>
        [XmlElement("SceneImageVisible")]
        public bool SceneImageVisible { get => _sceneImageVisible; set => _sceneImageVisible = value; }
        /// <summary>
        /// Defaults to true, so a file without a SceneImageVisible element deserializes with the
        /// cover shown.
        /// </summary>
        private bool _sceneImageVisible = true;
        /// <summary>
        /// 场景封面图
        /// </summary>
        [XmlIgnore]
        public Image SceneImage
        {
            get
            {
                // Each read decodes the string again, so the caller gets a fresh conversion rather
                // than a cached Image; setting the property re-encodes the image into
                // SceneImageBase64.
                return ImgHelper.Base64ToImage(SceneImageBase64);
            }
            set
            {
                string base64 = ImgHelper.ImageToBase64(value);
                SceneImageBase64 = base64;
            }
        }

        /// <summary>
        /// 工程缩略图
        /// </summary>
        [XmlElement("ImageBase64")]
        public string ImageBase64 { get; set; }


        /// <summary>
        /// 工程缩略图
        /// </summary>
        [XmlIgnore]
        public Image ProjectImage
        {
            get
            {
                // Makes the same round trip as SceneImage, backed by ImageBase64.
                return ImgHelper.Base64ToImage(ImageBase64);
            }
            set
            {
                string base64 = ImgHelper.ImageToBase64(value);
                ImageBase64 = base64;
            }
        }


        /// <summary>
        /// 工程的视点
        /// </summary>
        [XmlElement("ViewPoint")]
        public TxViewpoint ViewPoint { get; set; }

    }

    /// <summary>
    /// 视点
    /// </summary>
    public class TxViewpoint
    {
        public string Name { get; set; }
        public double Range { get; set; }
        public double Pitch { get; set; }
        public double Heading { get; set; }
        public double Altitude { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public Viewpoint ToViewpoint()
        {
            // Longitude, latitude and altitude become the GeoPoint focal point, passed longitude
            // first.
            return new Viewpoint(Name, new GeoPoint(Longitude, Latitude, Altitude), Heading, Pitch, Range);
        }
        public void SetValue(Viewpoint viewpoint)
        {
            this.Name = viewpoint.Name;
            this.Range = viewpoint.Range;
            this.Pitch = viewpoint.Pitch;
            this.Heading = viewpoint.Heading;
            // FocalPoint.Height is stored as Altitude, the reverse of the mapping in ToViewpoint.
            this.Longitude = viewpoint.FocalPoint.Longitude;
            this.Latitude = viewpoint.FocalPoint.Latitude;
            this.Altitude = viewpoint.FocalPoint.Height;
        }
    }
    public static class ViewpointExt
    {
        /// <summary>
        /// Uses the same mapping as SetValue, but returns a new TxViewpoint instead of filling an
        /// existing one.
        /// </summary>
        public static TxViewpoint ToTxViewpoint(this Viewpoint vp)
        {
            TxViewpoint vpIn = new TxViewpoint();
            vpIn.Name = vp.Name;
            vpIn.Range = vp.Range;
            vpIn.Pitch = vp.Pitch;
            vpIn.Heading = vp.Heading;
            vpIn.Longitude = vp.FocalPoint.Longitude;
            vpIn.Latitude = vp.FocalPoint.Latitude;
            vpIn.Altitude = vp.FocalPoint.Height;
            return vpIn;
        }
    }
}
