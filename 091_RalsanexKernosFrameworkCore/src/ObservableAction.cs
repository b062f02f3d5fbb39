/*
 * Base for actions that report to a listener. The sealed Execute calls OnExecutionStarted, runs
 * the subclass's OnExecute, and then calls OnExecutionCompleted with the results. An exception
 * from OnExecute is not rethrown; instead it goes to Guard.Warn and is turned into a new TResults
 * that is marked unsuccessful and carries the exception.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public abstract class ObservableAction<TResults> : Action
        where TResults : ActionExecutionResults, new()
    {
        #region Data Members

            private readonly IObservableActionListener<TResults> m_listener;

        #endregion // Data Members

        #region Constructors

            protected ObservableAction(IObservableActionListener<TResults> listener)
            {
                Guard.ThrowIfParamNull(listener, @"listener");

                m_listener = listener;
            }

        #endregion // Constructors

        #region Protected Methods

            protected abstract TResults OnExecute();

        #endregion // Protected Methods

        #region Public Methods

            /// <summary>
            /// The try starts after OnExecutionStarted, so if that call throws, neither OnExecute
            /// nor OnExecutionCompleted runs.
            /// </summary>
            public sealed override void Execute()
            {
                m_listener.OnExecutionStarted(this);

                TResults results = default(TResults);
                try
                {
                    /*
                     * Execute() will ensure that OnExecutionCompleted is always called
                     * within a finally block.
                     */
                    results = OnExecute();
                }
                catch (Exception exception)
                {
                    Guard.Warn(exception);

                    // The new() constraint lets a failure result be built without knowing the
                    // subclass's result type.
                    results = new TResults();
                    results.ExecutionSuccessful = false;
                    results.Exception = exception;
                }
                finally
                {
                    // An exception thrown by OnExecutionCompleted itself leaves Execute.
                    m_listener.OnExecutionCompleted(this, results);
                }
            }

            /// <summary>
            /// Sealed, so subclasses cannot override it. The base overload ignores the arguments
            /// and calls Execute(), so both entry points notify the listener.
            /// </summary>
            public sealed override void Execute(params object[] arguments)
            {
                base.Execute(arguments);
            }

        #endregion // Public Methods
    }
}
