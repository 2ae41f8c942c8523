/*
 * Holds plot drawing settings loaded from an XML file and applies the line display style to the
 * main globe's edit line setting. ReadLineDisplaySetting deserializes PlotSettings into the static
 * Settings property and only then calls SetGlobe, which maps DisplayType to an EnumEditSeg value.
 * When the file is absent or deserializes to null, Settings keeps its previous value and the globe
 * is left unchanged.
 */
using GeoScene.Globe;
using System.IO;
using System.Xml.Serialization;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// Some XML element names differ from the property names: CaptureModel holds EditSnapObject,
    /// CaptureVector holds EditClampVector and AttachedModel holds EditClampObject. Renaming a
    /// property keeps the file format, but changing an XmlElement name does not.
    /// </summary>
    public class PlotSettings
    {
        /// <summary>
        /// 标绘线样式：0：实线；1：箭头
        /// </summary>
        [XmlElement("DisplayType")]
        public string DisplayType { get; set; }

        [XmlElement("DrawModel")]
        public string DrawModel { get; set; }

        /// <summary>
        /// 绘制时是否捕捉模型
        /// </summary>
        [XmlElement("CaptureModel")]
        public bool EditSnapObject { get; set; }

        /// <summary>
        /// 绘制时是否捕捉矢量
        /// </summary>
        [XmlElement("CaptureVector")]
        public bool EditClampVector { get; set; }

        /// <summary>
        /// 绘制时线是否紧贴物体
        /// </summary>
        [XmlElement("AttachedModel")]
        public bool EditClampObject { get; set; }
    }
    public static class LineDisplaySetting
    {
        static LineDisplaySetting()
        {
        }

        public static PlotSettings Settings
        {
            get;
            set;
        }

        /// <summary>
        /// 当前绘制的线的样式
        /// </summary>
        public static void SetGlobe()
        {
            // Requires Settings to be assigned first; the globe is fetched from the main form on
            // every call.
            SceneControl globe = GarneVex.Instance.MainForm.GlobeControl;
            // "1" selects single arrows and "2" two-way arrows; "0" and any other text, including
            // null, give plain segments.
            switch (Settings.DisplayType)
            {
                case "1":
                    globe.Globe.EditLineSetting.EditSegLableVisible = EnumEditSeg.ARROW_Normal;
                    break;

                case "2":
                    globe.Globe.EditLineSetting.EditSegLableVisible = EnumEditSeg.ARROW_Twoway;
                    break;
                case "0":
                    globe.Globe.EditLineSetting.EditSegLableVisible = EnumEditSeg.NORMAL;
                    break;

                default:
                    globe.Globe.EditLineSetting.EditSegLableVisible = EnumEditSeg.NORMAL;
                    break;
            }
        }

        /// <summary>
        /// 读取标绘线的样式
        /// </summary>
        public static void ReadLineDisplaySetting()
        {
            string filePath = ConfigPathCommon.PlotSettingsConfigPath;
            if (File.Exists(filePath))
            {
                Settings = XmlHelper.ReadXml<PlotSettings>(filePath);
                if (Settings != null)
                    SetGlobe();
            }
        }
    }
}
