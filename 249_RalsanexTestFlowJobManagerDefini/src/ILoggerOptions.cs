/*
 * Logger settings: a file path, a LogType level, and switches for platform, login and job manager
 * logs.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ILoggerOptions : ICopy<ILoggerOptions>
    {
        string Path { get; set; }
        bool IsPlatformLogs { get; set; }
        bool LoginLogs { get; set; }
        bool JobManagerLogs { get; set; }
        LogType LogLevel { get; set; }
    }
}
