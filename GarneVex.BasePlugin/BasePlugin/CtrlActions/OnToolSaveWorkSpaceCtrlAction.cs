/*
 * Toolbar save that reuses the project save but stays enabled even when no project exists.
 */
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-工具条保存工程文件
    /// </summary>
    public class OnToolSaveWorkSpaceCtrlAction : OnSaveWorkSpaceCtrlAction
    {
        public override bool Enable()
        {
            return true;
        }

    }
}
