using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    //处理数据类型
    enum LasLoadType
    {
        /// <summary>
        /// Mirrors the first three LasMessageBoxDialogResult values but has no Custom.
        /// </summary>
        None,
        DirectlyLoad,
        Reprocess
    }

    /// <summary>
    /// None means the dialog closed without a choice, and callers should treat it as cancel.
    /// </summary>
    public enum LasMessageBoxDialogResult
    {
        /// <summary>
        /// 未选择操作
        /// </summary>
        None,
        /// <summary>
        /// 直接加载
        /// </summary>
        DirectlyLoad,
        /// <summary>
        /// 重构
        /// </summary>
        Reprocess,
        /// <summary>
        /// 定制化
        /// </summary>
        Custom
    }
}
