/*
 * Logging contract with Debug, Info, Warn, Error and Fatal levels, the same names
 * EnumRecordLogType lists, each taking a message with or without an exception. Only Error also
 * accepts an exception alone. AfterRecordLog carries RecordLogArgs to subscribers.
 */
using System;

namespace GarneVex.Core
{
    public interface ILog
    {
        event EventHandler<RecordLogArgs> AfterRecordLog;
        void Debug(string message);

        void Debug(string message, Exception exception);

        void ConditionalDebug(string message);

        void ConditionalDebug(string message, Exception exception);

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
}
