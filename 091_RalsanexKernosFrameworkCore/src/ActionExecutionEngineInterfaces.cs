using System;

namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Exposes all the methods, properties and events of the ExecutionEngine.
    /// </summary>
    public interface IActionExecutionEngineController
    {
        bool IsInitialized
        {
            get;
        }

        bool IsStarted
        {
            get;
        }

        bool IsIdle
        {
            get;
        }
        
        bool IsStopped
        {
            get;
        }
        
        /// <summary>
        /// When startImmediately is false, actions queue up but do not run until Start.
        /// </summary>
        void Initialize(bool startImmediately);

        void Start();

        void Stop(bool executeAllRemaining);

        void Shutdown();
    }

    /// <summary>
    /// Exposes all the methods, properties and events of the ExecutionEngine used
    /// by actions wishing to queue other action for execution.
    /// </summary>
    public interface IActionExecutionEngineQueue
    {
        /// <summary>
        /// Throws before Initialize and after Shutdown; null actions are rejected.
        /// </summary>
        void Enqueue(Action action);
    }

    public interface IActionExecutionEngineListener
    {
        void OnEngineInitialized();
        void OnEngineStarted();
        void OnEngineStopped();
        void OnEngineShutdown();
        void OnUnhandledExceptionEncountered(Action offendingAction, Exception unhandledException);
    }
}
