/*
 * Event arguments for a log request: log type, message (empty by default) and an optional
 * exception.
 */
namespace DalnoLin.Core
{
    using System;
    public class RecordLogArgs : EventArgs
    {
        public EnumRecordLogType RecordLogType { get; set; }

        public string Message { get; set; } = "";

        /// <summary>
        /// 异常信息
        /// </summary>
        public Exception ExceptionInfo { get; set; } = null;

    }
}
