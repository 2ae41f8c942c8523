using System;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 异常事件参数类
    /// </summary>
    public class ExceptionArgs : EventArgs
    {
        /// <summary>
        /// 异常
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// 异常信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 异常文件路径
        /// </summary>
        public String TargetPath { get; set; }
    }
}
