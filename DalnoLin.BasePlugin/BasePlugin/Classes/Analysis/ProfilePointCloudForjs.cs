/*
 * A hosted HTML page calls planeToLatlon with an "x,y" plane coordinate string. The call converts
 * that point through the assigned power-line profile analysis and sends the result back by running
 * the page function SignalPlaneToLatLonResult. ProPointCloudSetting holds the buffer and vertical
 * range for the point-cloud profile and loads them from an XML config file, falling back to
 * built-in defaults.
 */
using GeoScene.Builder;
using GeoScene.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls;
using DalnoLin.Controls.Entity.WebView;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes.Analysis
{
    /// <summary>
    /// html页面与C#的js交互
    /// </summary>
    public class ProfilePointCloudForjs : BaseObjectForJs
    {
        public override string ObjectName { get; set; } = "ProfilePointCloudForjs";
        public ProfilePointCloudForjs(string m_strUrl, Size size, string title, XtraFormBase form = null)
            : base(m_strUrl, size, title, form)
        {

        }
        /// <summary>
        /// Must be assigned before the page calls planeToLatlon, which dereferences it without a
        /// null check.
        /// </summary>
        public GSOPowerLineProfileAnalysis GsPowerLineProfileAnalysis { get; set; }
        public override void Disconnected()
        {
        }


        /// <summary>
        /// For "12.5,3" the parts parse to fX 12.5 and fY 3; any other part count or an unparsable
        /// part returns silently, so the page gets no reply.
        /// </summary>
        public void planeToLatlon(string strMsg)
        {
            string[] strArray = strMsg.Split(',');
            if (strArray.Count() != 2)
            {
                return;
            }
            float fX = 0;
            if (!float.TryParse(strArray[0], out fX))
            {
                return;
            }
            float fY = 0;
            if (!float.TryParse(strArray[1], out fY))
            {
                return;
            }
            GSOPoint3d oPoint;
            GsPowerLineProfileAnalysis.PlaneCoorToLalonCoor(new GSOPoint2d(fX, fY), out oPoint);
            // The reply passes the original message unchanged as its first argument and the
            // comma-joined X,Y,Z of the converted point as its second.
            ExecuteJavaScriptAsync($"SignalPlaneToLatLonResult('{strMsg}','{String.Join(",", new double[] { oPoint.X, oPoint.Y, oPoint.Z })}')");
        }
 

    }
    public class ProPointCloudSetting
    {
        public decimal LineBuffer { get; set; } = 10;
        public int YTop { get; set; } = 10;
        public int YBottom { get; set; } = 0;

        public ProPointCloudSetting()
        {
        }

        /// <summary>
        /// 获取点云剖面设置
        /// </summary>
        /// <returns></returns>
        public static ProPointCloudSetting GetProPointCloudSetting()
        {
            string strConfigPath = ConfigPathAnalysis.PlotSettingsConfigPath;
            if (!File.Exists(strConfigPath))
            {
                return new ProPointCloudSetting();
            }
            // A missing file and a null read both give the defaults: LineBuffer 10, YTop 10,
            // YBottom 0.
            var oSetting = XmlHelper.ReadXml<ProPointCloudSetting>(strConfigPath) ?? new ProPointCloudSetting();
            return oSetting;
        }
    }
}
