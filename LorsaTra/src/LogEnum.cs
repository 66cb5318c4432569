/*
 * Because each mixed-case name aliases an upper-case one, Enum.ToString on such a value may print
 * either spelling.
 */
namespace LorsaTra
{
    /// <summary>
    /// 日志级别。从最严重到最轻排列；写日志时只保留 (int)level 不大于所设 LogLevel 的条目。
    /// 大小写不同的同名级别取同一个值。
    /// </summary>
    public enum LogEnum
    {
        Exception = 0,
        ERROR = 1,
        Error = ERROR,
        Faild = 2,
        DLLError = 3,
        DebugError = 4,
        LogError = 5,
        LOGWARNING = 6,
        PLUGIN = 7,
        OPERATION = 8,
        Operation = OPERATION,
        INFO = 9,
        Info = INFO,
        DEBUG = 10,
        Debug = DEBUG
    }
}
