/*
 * Lists five log record kinds, matching ILog's severity method names.
 */
namespace DalnoLin.Core
{
    public enum EnumRecordLogType
    {
        Info,
        Error,
        Warn,
        Fatal,
        Debug
    }
}
