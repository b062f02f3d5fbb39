/*
 * Listener for an action execution engine that ignores lifecycle notifications and appends each
 * unhandled exception to a log file in the application data folder, tagged with the engine name
 * given at construction.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ExceptionLoggingActionExecutionEngineListener : IActionExecutionEngineListener
    {
        private readonly string m_actionExecutionEngineName;
        private readonly IClientApplicationInfo m_clientApplicationInfo;

        public ExceptionLoggingActionExecutionEngineListener(string actionExecutionEngineName,
                                                             IClientApplicationInfo clientApplicationInfo)
        {
            m_actionExecutionEngineName = actionExecutionEngineName;
            m_clientApplicationInfo = clientApplicationInfo;
        }

        public void OnEngineInitialized()
        {
        }

        public void OnEngineStarted()
        {
        }

        public void OnEngineStopped()
        {
        }

        public void OnEngineShutdown()
        {
        }

        public void OnUnhandledExceptionEncountered(Kernos.Framework.Core.Action offendingAction,
                                                    Exception unhandledException)
        {
            // The writer opens in append mode, creating the file if it is absent, and the using
            // block closes it after each entry, so nothing stays open between exceptions.
            string filePath = Path.Combine(m_clientApplicationInfo.ApplicationDataPath,"AEEUnhandledExceptions.log");
            using (StreamWriter sw = new StreamWriter(filePath, true))
            {
                sw.WriteLine(string.Format("------------------- Unhandled Exception At UTC Time: {0}, From AEE Thread: {1} --------------------------",DateTime.UtcNow,m_actionExecutionEngineName));
                // ToString includes the exception type, message, stack trace and inner exceptions.
                sw.WriteLine(unhandledException.ToString());
                sw.WriteLine();
            }
        }
    }
}
