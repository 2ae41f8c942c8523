/*
 * Clears the static isChecked flag of the BIM property check action, then refreshes the ribbon
 * control states to match.
 */
using DalnoLin.Core;
namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 退出BIM模型的查看模型属性的功能
    /// </summary>
    [ActionAttr("退出查看BIM模型属性窗口功能", "退出查看BIM模型属性窗口功能")]
    class OnExitBIMModelPropertiesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

            OnCheckBIMModelPropertiesCtrlAction.isChecked = false;
            GarneVex.Instance.RefreshRibbonChildControlStatus();
        }
    }
}
