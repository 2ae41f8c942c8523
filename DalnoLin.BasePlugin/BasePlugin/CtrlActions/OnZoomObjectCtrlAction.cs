/*
 * Starts a scale-object mouse action on the selected model, passing the inherited Selected and
 * ActionOver callbacks with a hint, and keeps the returned key.
 */
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("模型编辑-缩放对象", "模型编辑-缩放对象")]
    public class OnZoomObjectCtrlAction : OnSelectedObjectCtrlAction
    {
        private string actionKey = "";

        public OnZoomObjectCtrlAction()
        {

        }

        public override void Run(params object[] data)
        {
            actionKey = MouseActionType.ActionType.AddAction(EnumMouseAction.ScaleObject, Selected, ActionOver, "选中模型后，滑动缩放");
        }
    }
}
