using GarneVex.BasePlugin.Forms.OnlineLayer;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 在线图源-专题图（底图浮动工具栏的“更多”专题图，由OnlineMapFloatToollCallBack.triggerOpenMoreImgery运行）
    /// </summary>
    [ActionAttr("在线专题图", "打开在线图源的专题图")]
    public class OnOpenSpecialMapResourceCtrlAction : OnOpenOnlineMapResourceCtrlAction
    {
        protected override string Tab => FormOnlineMapResources.strSpecialMap;
    }
}
