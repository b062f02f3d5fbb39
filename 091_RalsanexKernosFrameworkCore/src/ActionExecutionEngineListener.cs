/*
 * Listener whose handlers for every engine notification are empty and virtual, so a subclass
 * overrides only those it needs and ignores the rest.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    [CoverageExclude]
    public class ActionExecutionEngineListener : IActionExecutionEngineListener
    {
        public virtual void OnEngineInitialized()
        {
        }

        public virtual void OnEngineStarted()
        {
        }

        public virtual void OnEngineStopped()
        {
        }

        public virtual void OnEngineShutdown()
        {
        }

        public virtual void OnUnhandledExceptionEncountered(Action offendingAction,
                                                            Exception unhandledException)
        {
        }
    }
}
