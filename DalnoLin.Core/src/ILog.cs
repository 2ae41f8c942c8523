/*
 * Declares logging at five severities plus a conditional debug variant, each taking a message with
 * an optional exception. AfterRecordLog lets listeners follow recorded entries. ILogManager hands
 * out a default logger or creates one for a given type.
 */
using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// 日志
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 记录日志后发生
        /// </summary>
        event EventHandler<RecordLogArgs> AfterRecordLog;

        void Debug(string message);

        void Debug(string message, Exception exception);

        void ConditionalDebug(string message);

        void ConditionalDebug(string message, Exception exception);

        /// <summary>
        /// Error is the only level with an overload that takes an exception without any message.
        /// </summary>
        void Error(Exception exception);

        void Error(string message);

        void Error(string message, Exception exception);

        void Fatal(string message);

        void Fatal(string message, Exception exception);

        void Info(string message);

        void Info(string message, Exception exception);

        void Warn(string message);

        void Warn(string message, Exception exception);
    }

    /// <summary>
    /// 日志管理
    /// </summary>
    public interface ILogManager
    {
        /// <summary>
        /// 默认日志
        /// </summary>
        ILog Logger { get; }

        /// <summary>
        /// 按类型创建日志
        /// </summary>
        ILog CreateLog(Type type);
    }
}
