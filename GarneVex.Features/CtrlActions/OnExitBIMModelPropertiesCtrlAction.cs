/*
 * Returns the globe to the default cursor, which ends the BIM property picking mode.
 */
using GarneVex.Core;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("退出查看BIM模型属性窗口功能", "退出查看BIM模型属性窗口功能")]
    class OnExitBIMModelPropertiesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.SetDefaultCur();
        }
    }
}
