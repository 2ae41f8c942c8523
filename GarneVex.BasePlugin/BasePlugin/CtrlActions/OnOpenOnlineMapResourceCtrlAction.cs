using GarneVex.BasePlugin.Forms.OnlineLayer;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 在线图源-地图（底图浮动工具栏的“更多”地图，由OnlineMapFloatToollCallBack.triggerOpenMoreImgery运行）
    /// </summary>
    [ActionAttr("在线图源", "打开在线图源的地图")]
    public class OnOpenOnlineMapResourceCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The address of a newer resource list, read from 资源文件/Config/OnlineMapResource.json (OnlineMapConfigUrl);
        /// without it the form keeps the local list.
        /// </summary>
        private string url = JsonHelp.Readjson<Newtonsoft.Json.Linq.JObject>(System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config", "OnlineMapResource.json"))?["OnlineMapConfigUrl"]?.ToString();

        /// <summary>The tab the form opens on.</summary>
        protected virtual string Tab => FormOnlineMapResources.strOnlineMap;

        public override void Run(params object[] data)
        {
            FormOnlineMapResources frm = new FormOnlineMapResources(url, Tab);
            frm.FrmShow(Globe, EnumLocation.Center);
        }
    }
}
