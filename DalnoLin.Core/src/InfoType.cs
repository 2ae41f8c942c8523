using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// 提示机构
    /// </summary>
    public enum InfoType
    {
        /// <summary>
        /// 错误
        /// </summary> 
        Error = 1,

        /// <summary>
        /// 执行成功
        /// </summary>
        NormalMessage = 2,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 4,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 8,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 16,

        /// <summary>
        /// 运行完成
        /// </summary>
        Completed = 32,

        /// <summary>
        /// 异常
        /// </summary>
        Exception = 64,

        /// <summary>
        /// 对话框
        /// </summary>
        Information = Error | NormalMessage | Success | Failed | Warning | Completed,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        Info = NormalMessage,
        Debug = 128,
        // Names program D's presentation plug-in (DalnoLin.Edit3DPPT) uses.
        Caution = Warning,
        WARN = Warning,
    }
}
