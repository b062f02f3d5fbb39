/*
 * Logging sink for typed messages, optionally tagged with a component name, plus shortcuts for
 * errors and debug text.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ILogger
    {
        void Write(LogType logType, string message);
        void Error(string componentName, Exception ex);
        void Debug(string componentName, string message);
        void Write(LogType logType, string componentName, string message);
    }
}
