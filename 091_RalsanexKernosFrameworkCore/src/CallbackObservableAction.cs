/*
 * Observable action that produces its results by invoking a stored callback with stored arguments;
 * the listener is handed to the ObservableAction base.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class CallbackObservableAction<TArgs, TResults> : ObservableAction<TResults>
                                                                     where TArgs : EventArgs
                                                                     where TResults : ActionExecutionResults, new()
    {
        private readonly ObservableActionCallbackHandler<TArgs, TResults> m_callbackHandler;
        private readonly TArgs m_args;

        public CallbackObservableAction(IObservableActionListener<TResults> listener,
                                        ObservableActionCallbackHandler<TArgs, TResults> callbackHandler,
                                        TArgs args)
            : base(listener)
        {
            // Handler and arguments must be non-null; the listener is not checked here.
            Guard.ThrowIfParamNull(callbackHandler, "callbackHandler");
            Guard.ThrowIfParamNull(args, "args");

            m_callbackHandler = callbackHandler;
            m_args = args;
        }

        protected override TResults OnExecute()
        {
            // Returns whatever the handler returns, so the result values come entirely from the
            // callback.
            return m_callbackHandler.Invoke(m_args);
        }
    }
}
