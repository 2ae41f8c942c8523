/*
 * XML-serializable ruler setting holding the display mode as a string, which
 * LineDisplaySetting.SetGlobeMeasure reads.
 */
using System.Xml.Serialization;

namespace DalnoLin.BasePlugin.Classes
{
    public  class MeasureSettings
    {
        #region 标尺显示的方式
        /// <summary>
        /// 标尺显示的方式:0,路标和段,1:路标,2:段
        /// </summary>
        [XmlElement("MeasureDisplayType")]
        public string MeasureDisplayType { get; set; }
        #endregion
    }
}
