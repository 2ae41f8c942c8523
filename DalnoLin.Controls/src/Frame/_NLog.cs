// Program D's _NLog, missing from DalnoLin.Controls: written after program G's twin (GarneVex.Frame._NLog, GarneVex.Controls), typed on DalnoLin.Core.
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Targets.Wrappers;
using System;
using System.Diagnostics;
using System.IO;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// Writes every message with its owner type's full name in front; all instances share one NLog
    /// logger, which is set up once.
    /// </summary>
    public class _NLog : ILog
    {
        private static Logger _logger;
        private static object loggerLock = new object();
        private Type _type;

        public _NLog(Type type)
        {
            // The lock makes sure the shared configuration and logger are created only once, even
            // when loggers are built on several threads.
            lock (loggerLock)
            {
                _type = type;
                if (_logger == null)
                {
                    Config();
                    _logger = LogManager.GetLogger("Nlog");//通过Config获取配置，然后通过配置的Name得到logger；
                }
            }
        }

        public TimeSpan previousCpuUsageTimeSpan;

        public event EventHandler<RecordLogArgs> AfterRecordLog;

        public void ConditionalDebug(string message)
        {
            // Conditional debug calls do not raise AfterRecordLog, unlike the other levels.
            _logger.ConditionalDebug(OrginMessage(message));
        }
        public void ConditionalDebug(string message, Exception exception)
        {
            _logger.ConditionalDebug(exception, OrginMessage(message));
        }
        public void Debug(string message)
        {
            _logger.Debug(OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Debug, message, null);
        }
        public void Debug(string message, Exception exception)
        {
            _logger.Debug(exception, OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Debug, message, exception);
        }
        public void Error(string message)
        {
            _logger.Error(OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Error, message, null);
        }
        public void Error(string message, Exception exception)
        {
            _logger.Error(exception, OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Error, message, exception);
        }

        public void Error(Exception exception)
        {
            _logger.Error(exception);
            AfterRecordLogRun(EnumRecordLogType.Error, "", exception);
        }

        public void Fatal(string message)
        {
            _logger.Fatal(OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Fatal, message, null);
        }
        public void Fatal(string message, Exception exception)
        {
            _logger.Fatal(exception, OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Fatal, message, exception);
        }

        public void Info(string message)
        {
            _logger.Info(OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Info, message, null);
        }
        public void Info(string message, Exception exception)
        {
            _logger.Info(exception, OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Info, message, exception);
        }
        public void Warn(string message)
        {
            _logger.Warn(OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Warn, message, null);
        }
        public void Warn(string message, Exception exception)
        {
            _logger.Warn(exception, OrginMessage(message));
            AfterRecordLogRun(EnumRecordLogType.Warn, message, exception);
        }

        private string OrginMessage(string message)
        {
            // For example, with type A.B and message "x" the text becomes "[A.B]   x"; a null type
            // leaves the brackets empty.
            return "[" + _type?.FullName + "]   " + message;
        }

        public virtual void Config()
        {
            // File names in the config are relative and are placed under the user data directory;
            // any failure while reading falls back to the default config.
            if (File.Exists(NLogConfigPath))
            {
                try
                {
                    XmlLoggingConfiguration xmlConfig = new XmlLoggingConfiguration(NLogConfigPath);
                    foreach (Target trg in xmlConfig.AllTargets)
                    {
                        if (trg is FileTarget)
                        {
                            FileTarget fileTarget = (FileTarget)trg;
                            SimpleLayout simpleLayout = fileTarget.FileName as SimpleLayout;
                            fileTarget.FileName = Path.Combine(ConfigPath.ConifgTxUserDataPath, simpleLayout.Text);
                        }
                        else if (trg is AsyncTargetWrapper)
                        {
                            AsyncTargetWrapper targetWrapper = (AsyncTargetWrapper)trg;
                            // Only an async wrapper that wraps a FileTarget is expected here; any
                            // other wrapped target makes fileTarget null.
                            FileTarget fileTarget = targetWrapper.WrappedTarget as FileTarget;
                            SimpleLayout simpleLayout = fileTarget.FileName as SimpleLayout;
                            fileTarget.FileName = Path.Combine(ConfigPath.ConifgTxUserDataPath, simpleLayout.Text);
                        }
                    }
                    LogManager.Configuration = xmlConfig;
                }
                catch (Exception)
                {
                    LogManager.Configuration = GetDefaultConfig();
                }
            }
            else
            {
                LogManager.Configuration = GetDefaultConfig();
            }
        }
        private LoggingConfiguration GetDefaultConfig()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            // The default config writes to one file per day under Log, named from the date at
            // setup time, so a process running past midnight keeps writing to the first day's
            // file.
            FileTarget fileTarget = new FileTarget()
            {
                FileName = ConfigPath.ConifgTxUserDataPath + "\\Log\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"
            };
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, fileTarget, "*");//所有的类的所有日志，都保存在文件里
            return config;
        }
        private string NLogConfigPath
        {
            get
            {
                return Path.Combine(ConfigPath.CurrentResourcesDirPath, "Config\\NLog.config");
            }
        }
        private void AfterRecordLogRun(EnumRecordLogType logType, string msg, Exception exception)
        {
            try
            {
                // The event is raised asynchronously through BeginInvoke, and any error from
                // starting that call is ignored so logging never throws.
                AfterRecordLog?.BeginInvoke(null, new RecordLogArgs { RecordLogType = logType, Message = msg, ExceptionInfo = exception }, null, null);
            }
            catch
            {

            }
        }
    }
}
